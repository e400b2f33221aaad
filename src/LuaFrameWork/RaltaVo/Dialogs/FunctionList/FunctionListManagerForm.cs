/*
 * Drives a three-tab window for maintaining the function catalogue, the per-user and per-group
 * privilege rows tied to it, and user-to-user access rights. The function and privilege tabs work
 * on two in-memory DataTables, m_dtFunctionList and m_dtPriviledge, loaded at Load. Add, edit and
 * delete only change row states; SavaData and SavePriviledge later turn each pending row into an
 * INSERT, UPDATE or DELETE built from the row's current and original values. The tree's node tags
 * (1, 500, 1000) pick an ID band that both the grid filter and the add/edit dialog bounds follow.
 * The access tab is removed at Load, yet its handlers query and write the database directly rather
 * than staging changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DataAccess.Data;
using LuaFrameWork;

namespace RaltaVo.Dialogs.FunctionList
{
    public partial class FunctionListManagerForm : BaseParentForm
    {
        /// <summary>
        /// Catalogue rows (FunctionID, FunctionName, Remarks, ReserveString) loaded by
        /// InitFunctionList. Their row states record unsaved edits until SavaData accepts them, and
        /// the grid shows the DefaultView as filtered by BindData.
        /// </summary>
        DataTable m_dtFunctionList = new DataTable();
        /// <summary>
        /// Privilege rows joined with their function names. InitPriviledgeData replaces the table,
        /// the privilege tab edits it in place, SavePriviledge writes it back, and
        /// BindPriviledgeList either filters its DefaultView or copies rows out of it.
        /// </summary>
        DataTable m_dtPriviledge = new DataTable();

        /// <summary>
        /// Serves both the catalogue and the privilege tables; the bool returned by its
        /// ModifyTableSyncDBLib is folded into each save's outcome.
        /// </summary>
        DTSFunctionListTableAccess m_dbAccess = new DTSFunctionListTableAccess();
        /// <summary>
        /// Reads UserTable for the access tab and its combo; the access-row queries and deletes go
        /// through userAccessTableAccess below.
        /// </summary>
        UserTableAccess userAccess = new UserTableAccess();
        UserAccessTableAccess userAccessTableAccess = new UserAccessTableAccess();

        public FunctionListManagerForm()
        {
            InitializeComponent();
            CommonClass.SetFormIcon(this);
        }

        /// <summary>
        /// InitFunctionList has to run before the first node is selected, because selecting it
        /// raises AfterSelect and BindData then filters m_dtFunctionList's view on the FunctionID
        /// column, which exists only once the table is loaded.
        /// </summary>
        private void FunctionListManagerForm_Load(object sender, EventArgs e)
        {
            InitFunctionList();

            //缺省功能列表
            treeViewFunctionList.SelectedNode = treeViewFunctionList.Nodes[0];

            //初始化权限列表
            InitPriviledgeData();

            //初始化用户权限管理
            InitUserTableCombobox();
            // With auto-generation off, the access grid shows only the designer columns, which
            // bind to the source through their DataPropertyName.
            dgvUserAccess.AutoGenerateColumns = false;

            // The access tab is taken out of the tab control here, so its controls are built and
            // wired but cannot be reached by the user.
            if (tabControl1.TabPages.Contains(tabPageUserAccessTable))
            {
                tabControl1.TabPages.Remove(tabPageUserAccessTable);
            }
            // The user and group filter combos are filled last, after m_dtPriviledge is loaded,
            // because a selection in either combo rebinds the privilege grid from that table.
            InitFunctionQueryData();
        }

        /// <summary>
        /// Suggests the next ID for the selected category: the filter covers the same bands as
        /// BindData, rows are sorted descending so dr[0] holds the largest ID, and one is added.
        /// With IDs 500 to 527 under the 500 node it returns "528"; with no rows in the band it
        /// returns the node tag itself, such as "1000". An ID that fails to parse counts as 0 and
        /// gives "1".
        /// </summary>
        string GetFunctionID()
        {
            string minValue = treeViewFunctionList.SelectedNode.Tag.ToString().Trim();
            string strMin = "";
            switch (minValue)
            {
                case "1":
                    strMin = "FunctionID > 0 and FunctionID < 500";
                    break;
                case "500":
                    strMin = "FunctionID > 499 and FunctionID < 1000";
                    break;
                default:
                    strMin = "FunctionID > 999 ";
                    break;
            }

            DataRow[] dr = m_dtFunctionList.Select(strMin, "FunctionID DESC");
            if (dr.Length > 0)
            {
                int iValue = 0;
                int.TryParse(dr[0]["FunctionID"].ToString().Trim(), out iValue);
                iValue++;
                return iValue.ToString();
            }
            return minValue.ToString();
        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted SQL string literal: it's
        /// becomes it''s. A null value is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        #region 功能列表设置
        private void InitFunctionList()
        {
            // The field is given a new table rather than refilled, so a grid bound to the old
            // table's view keeps showing it until BindData rebinds.
            m_dtFunctionList = m_dbAccess.GetDTSFunctionListTable(CallBackClass.ClientSession,
                "select FunctionID,FunctionName,Remarks,ReserveString from DTSFunctionListTable");
            // Marks the freshly loaded rows Unchanged, so SavaData and the close check see only
            // edits made after this point.
            m_dtFunctionList.AcceptChanges();
        }
        /// <summary>
        /// Stages a new catalogue row from AddFunctionListDialog; nothing reaches the database
        /// until SavaData runs.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (treeViewFunctionList.SelectedNode == null)
            {
                MessageBox.Show("请选择功能类别！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            AddFunctionListDialog addFrm = new AddFunctionListDialog();
            addFrm.EditType = "add";
            addFrm.DtFunctionList = m_dtFunctionList;
            // The dialog's spinner is bounded by the node tag: 0–499 for "1", 500–999 for "500",
            // and 1000–1499 for any other tag.
            switch (treeViewFunctionList.SelectedNode.Tag.ToString())
            {
                case "1":
                    addFrm.numericUpDownID.Minimum = 0;
                    addFrm.numericUpDownID.Maximum = 499;
                    break;
                case "500":
                    addFrm.numericUpDownID.Minimum = 500;
                    addFrm.numericUpDownID.Maximum = 999;
                    break;
                default:
                    addFrm.numericUpDownID.Minimum = 1000;
                    addFrm.numericUpDownID.Maximum = 1499;
                    break;
            }

            decimal fuctionID = 0;
            decimal.TryParse(GetFunctionID(), out fuctionID);

            // The suggested ID is applied only while it is below the band's Maximum. If 499
            // already exists, GetFunctionID gives 500, which is not below 499, so the spinner
            // keeps its current value.
            if (fuctionID < addFrm.numericUpDownID.Maximum)
            {
                addFrm.numericUpDownID.Value = fuctionID;
            }

            if (addFrm.ShowDialog() == DialogResult.OK)
            {
                // The new row enters the Added state; the filtered view shows it at once when its
                // ID falls inside the current band.
                DataRow dr = m_dtFunctionList.NewRow();
                dr["FunctionID"] = addFrm.numericUpDownID.Value.ToString();
                dr["FunctionName"] = addFrm.textBoxFunctionName.Text;
                dr["Remarks"] = addFrm.richTextBoxDiscription.Text;
                m_dtFunctionList.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Locates the backing DataRow by the ID in the selected grid row and edits it in place.
        /// The row becomes Modified while its original FunctionID is kept for the WHERE clause of
        /// the UPDATE.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (dataGridViewFunctionList.SelectedRows.Count == 0)
            {
                MessageBox.Show("请选择编辑的项！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DataRow[] selectDR = m_dtFunctionList.Select(string.Format("FunctionID='{0}'", dataGridViewFunctionList.SelectedRows[0].Cells["ColumnFunctionID"].Value.ToString()));
            if (selectDR.Length == 0)
                return;

            DataRow dr = selectDR[0];

            AddFunctionListDialog addFrm = new AddFunctionListDialog();
            addFrm.EditType = "edit";
            addFrm.DR = dr;
            addFrm.DtFunctionList = m_dtFunctionList;

            decimal m_functionID = 0;
            decimal.TryParse(dr["FunctionID"].ToString().Trim(), out m_functionID);

            // Uses the selected node's band, which fits the row, since the grid lists only rows
            // from that band.
            switch (treeViewFunctionList.SelectedNode.Tag.ToString())
            {
                case "1":
                    addFrm.numericUpDownID.Minimum = 0;
                    addFrm.numericUpDownID.Maximum = 499;
                    break;
                case "500":
                    addFrm.numericUpDownID.Minimum = 500;
                    addFrm.numericUpDownID.Maximum = 999;
                    break;
                default:
                    addFrm.numericUpDownID.Minimum = 1000;
                    addFrm.numericUpDownID.Maximum = 1499;
                    break;
            }


            // Value is set only after Minimum and Maximum, because a NumericUpDown throws
            // ArgumentOutOfRangeException for a value outside its current bounds.
            addFrm.numericUpDownID.Value = m_functionID;
            addFrm.textBoxFunctionName.Text = dr["FunctionName"].ToString().Trim();
            addFrm.richTextBoxDiscription.Text = dr["Remarks"].ToString().Trim();

            if (addFrm.ShowDialog() == DialogResult.OK)
            {
                dr["FunctionID"] = addFrm.numericUpDownID.Value;
                dr["FunctionName"] = addFrm.textBoxFunctionName.Text;
                dr["Remarks"] = addFrm.richTextBoxDiscription.Text;
            }
        }

        /// <summary>
        /// Marks the backing row for deletion. Delete on an Unchanged or Modified row sets it to
        /// Deleted so SavaData issues a DELETE; on a row added since the last accept it removes the
        /// row at once, so no statement is produced.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (dataGridViewFunctionList.SelectedRows.Count == 0)
            {
                MessageBox.Show("请选择编辑的项！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DataRow[] selectDR = m_dtFunctionList.Select(string.Format("FunctionID='{0}'", dataGridViewFunctionList.SelectedRows[0].Cells["ColumnFunctionID"].Value.ToString()));
            if (selectDR.Length == 0)
                return;

            if (MessageBox.Show("确认要删除该项吗？", CommonClass.DtsMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                return;

            selectDR[0].Delete();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            SavaData();
        }
        /// <summary>
        /// Walks every row, including those marked Deleted, and sends one statement per pending
        /// row: Added rows pair with command "1", Modified with "2" and Deleted with "3". Reading
        /// current values from a Deleted row throws, so the DELETE key and the UPDATE's WHERE key
        /// come from DataRowVersion.Original. That also lets an edit that changes the ID find the
        /// stored row: changing 5 to 7 runs set FunctionID=7 … where FunctionID=5.
        /// </summary>
        private void SavaData()
        {
            string strSql = "";
            string command = "";
            bool bSucceed = true;
            bool bDataChange = false;
            foreach (DataRow dr in m_dtFunctionList.Rows)
            {
                if (dr.RowState != DataRowState.Unchanged)
                {
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            // FunctionID goes in unquoted as a number, the text fields pass
                            // through EscapeSql, and both timestamps come from the server's
                            // getdate().
                            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", dr["FunctionID"].ToString().Trim(), EscapeSql(dr["FunctionName"].ToString().Trim()), EscapeSql(dr["Remarks"].ToString().Trim()), CallBackClass.OwnerID);
                            command = "1";
                            break;
                        case DataRowState.Modified:
                            strSql = string.Format("update DTSFunctionListTable set FunctionID={0},FunctionName ='{1}',Remarks='{2}' where FunctionID={3}", dr["FunctionID"].ToString().Trim(), EscapeSql(dr["FunctionName"].ToString().Trim()), EscapeSql(dr["Remarks"].ToString().Trim()), dr["FunctionID", DataRowVersion.Original].ToString().Trim());
                            command = "2";
                            break;
                        case DataRowState.Deleted:
                            strSql = string.Format("delete from DTSFunctionListTable where FunctionID={0}", dr["FunctionID", DataRowVersion.Original].ToString().Trim());
                            command = "3";
                            break;
                        default:
                            break;
                    }

                    // Any failed statement makes the whole save count as failed.
                    bSucceed &= m_dbAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, strSql, command);
                    // Records that at least one statement was sent, so a save with nothing pending
                    // shows no message.
                    bDataChange = true;
                }
            }

            if (bDataChange)
            {
                MessageBox.Show(string.Format("保存功能信息{0}!", (bSucceed ? "成功" : "失败")), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Only a save in which every statement succeeded is accepted; otherwise the rows stay
            // pending, so the failed writes can be saved again or are prompted for at close.
            if (bSucceed)
                m_dtFunctionList.AcceptChanges();
        }
        /// <summary>
        /// Checks each table for any row not in the Unchanged state and offers to save it, first
        /// the catalogue, then the privileges. Both the function tab and the privilege tab close
        /// buttons land here, and the form closes afterwards whatever the answers or the save
        /// results.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            #region 检查数据是否改变
            bool bSaveFuntion = false;
            foreach (DataRow dr in m_dtFunctionList.Rows)
            {
                if (dr.RowState != DataRowState.Unchanged)
                {
                    bSaveFuntion = true;
                    break;
                }
            }
            if (bSaveFuntion)
            {
                if (MessageBox.Show("当前系统功能设置有修改没有保存，要保存吗？", CommonClass.DtsMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    SavaData();
            }

            bool bSavePriviledge = false;
            foreach (DataRow dr in m_dtPriviledge.Rows)
            {
                if (dr.RowState != DataRowState.Unchanged)
                {
                    bSavePriviledge = true;
                    break;
                }
            }
            if (bSavePriviledge)
            {
                if (MessageBox.Show("当前用户权限设置有修改没有保存，要保存吗？", CommonClass.DtsMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    SavePriviledge();
            }
            Close();
            #endregion
        }

        private void treeViewFunctionList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The node's Tag carries the lower bound of its band, which BindData maps to a row
            // filter.
            BindData(e.Node.Tag.ToString());
        }

        /// <summary>
        /// The bands are 1–499 for tag "1", 500–999 for "500", and every ID from 1000 upward, with
        /// no upper limit, for any other tag. The DefaultView's default row-state filter shows
        /// current rows, so rows marked Deleted drop out of the grid and unsaved added rows appear.
        /// Rebinding the grid each time also picks up a table replaced by InitFunctionList.
        /// </summary>
        private void BindData(string minValue)
        {
            string strMin = "";
            switch (minValue)
            {
                case "1":
                    strMin = "FunctionID > 0 and FunctionID < 500";
                    break;
                case "500":
                    strMin = "FunctionID > 499 and FunctionID < 1000";
                    break;
                default:
                    strMin = "FunctionID > 999 ";
                    break;
            }

            m_dtFunctionList.DefaultView.RowFilter = strMin;

            dataGridViewFunctionList.DataSource = m_dtFunctionList.DefaultView;
        }
        #endregion

        #region 用户权限设置
        /// <summary>
        /// Loads the user and group lookups for the two combo columns of the privilege grid, then
        /// reloads m_dtPriviledge from the server, discarding any unsaved privilege edits.
        /// </summary>
        private void InitPriviledgeData()
        {
            //填充用户
            UserTableAccess m_userAccess = new UserTableAccess();
            DataTable m_dtUser = m_userAccess.QueryCommonTableSyncDBLib(CallBackClass.ClientSession, "Select UserID,UserName from dbo.UserTable order by UserID ASC", "_UserTable", null);
            // A placeholder with ID -1 is put first so that a row tied only to a group (UserID -1)
            // still shows text in the user column; the group lookup below gets the same
            // placeholder, and CellValueChanged writes -1 into whichever column is being cleared.
            DataRow empty = m_dtUser.NewRow();
            empty["UserName"] = "不选择用户";
            empty["UserID"] = -1;
            m_dtUser.Rows.InsertAt(empty, 0);

            ColumnUUserName.DataSource = m_dtUser.DefaultView;
            ColumnUUserName.DisplayMember = "UserName";
            ColumnUUserName.ValueMember = "UserID";

            //填充组
            GroupTableAccess m_groupAccess = new GroupTableAccess();
            DataTable m_dtGroup = m_groupAccess.QueryCommonTableSyncDBLib(CallBackClass.ClientSession, "Select GroupID,GroupName,LeaderUserID,Remarks from GroupTable order by GroupID ASC", "_GroupTable", null);
            DataRow emptyGroup = m_dtGroup.NewRow();
            emptyGroup["GroupName"] = "不选择组";
            emptyGroup["GroupID"] = -1;
            m_dtGroup.Rows.InsertAt(emptyGroup, 0);

            ColumnUGroupName.DataSource = m_dtGroup.DefaultView;
            ColumnUGroupName.DisplayMember = "GroupName";
            ColumnUGroupName.ValueMember = "GroupID";

            //权限数据
            m_dtPriviledge = m_dbAccess.GetDTSUserGroupFunctionPriviledgeTable(CallBackClass.ClientSession, "select p.FunctionID ,f.FunctionName,p.UserID,p.GroupID,p.PriviledgeValue,p.Remarks from DTSFunctionPriviledgeTable p inner join DTSFunctionListTable f on p.FunctionID = f.FunctionID order by p.UserID,p.GroupID,p.FunctionID ");
            // Accepting marks all loaded rows Unchanged, which SavePriviledge and the close check
            // rely on to find only later edits.
            m_dtPriviledge.AcceptChanges();
        }
        private void buttonPriviledgeRefresh_Click(object sender, EventArgs e)
        {
            InitPriviledgeData();
            // The reload makes a new table, so the grid is bound again to it for the current filter.
            BindPriviledgeList();
        }
        /// <summary>
        /// The dialog returns its chosen functions as parallel comma lists: IDs in
        /// textBoxFunctionID.Tag and names in its Text, matched by index. For a Tag of "1,2" and a
        /// Text of "A,B" the loop stages two rows that share the chosen user, group, value and
        /// remarks.
        /// </summary>
        private void buttonPriviledgeAdd_Click(object sender, EventArgs e)
        {
            AddFunctionPriviledgeeDialog addFrm = new AddFunctionPriviledgeeDialog();
            addFrm.EditType = "add";
            addFrm.DtFunctionPriviledge = m_dtPriviledge;
            if (addFrm.ShowDialog() == DialogResult.OK)
            {
                string funIDs = addFrm.textBoxFunctionID.Tag.ToString();
                string[] strFunIDs = funIDs.Split(new char[] { ',' });
                string funNames = addFrm.textBoxFunctionID.Text.ToString();
                string[] strFunNames = funNames.Split(new char[] { ',' });

                //增加相应的权限行记录
                for (int i = 0; i < strFunIDs.Length; i++)
                {
                    // A combo with no selection stands for "0" in either ID.
                    string value1 = addFrm.comboBoxUserID.SelectedValue == null ? "0" : addFrm.comboBoxUserID.SelectedValue.ToString();
                    string value2 = addFrm.comboBoxGroupID.SelectedValue == null ? "0" : addFrm.comboBoxGroupID.SelectedValue.ToString();

                    string strFilter = string.Format("FunctionID={0} AND UserID='{1}' AND GroupID='{2}'", strFunIDs[i], value1, value2);
                    DataRow[] oldRows = m_dtPriviledge.Select(strFilter);
                    // A row with the same function, user and group is marked Deleted before the
                    // new one is added, so SavePriviledge runs a DELETE for that key ahead of the
                    // INSERT. If the old row was itself added since the last save, Delete removes
                    // it outright.
                    if (oldRows.Length > 0)
                    {
                        oldRows[0].Delete();
                    }

                    DataRow dr = m_dtPriviledge.NewRow();
                    dr["FunctionID"] = strFunIDs[i];
                    dr["FunctionName"] = strFunNames[i];
                    dr["UserID"] = value1;
                    dr["GroupID"] = value2;
                    dr["PriviledgeValue"] = addFrm.numericUpDownPriviledgeValue.Value.ToString();
                    dr["Remarks"] = addFrm.richTextBoxDiscription.Text;
                    m_dtPriviledge.Rows.Add(dr);

                    BindPriviledgeList();
                }
            }
        }
        /// <summary>
        /// Finds the backing row by the three key cells of the selected grid row. The combo columns
        /// hold IDs through their ValueMember, so the filter compares stored UserID and GroupID
        /// values rather than the names on display.
        /// </summary>
        private void buttonPriviledgeEdit_Click(object sender, EventArgs e)
        {
            if (dataGridViewPriviledge.SelectedRows.Count == 0)
            {
                MessageBox.Show("请选择编辑的项！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            AddFunctionPriviledgeeDialog addFrm = new AddFunctionPriviledgeeDialog();
            addFrm.EditType = "edit";
            addFrm.DtFunctionPriviledge = m_dtPriviledge;

            string oldFullFilter = string.Format("FunctionID='{0}' AND UserID='{1}' AND GroupID='{2}'",
                dataGridViewPriviledge.SelectedRows[0].Cells["ColumnUFunctionID"].Value.ToString().Trim(),
                dataGridViewPriviledge.SelectedRows[0].Cells["ColumnUUserName"].Value.ToString().Trim(),
                dataGridViewPriviledge.SelectedRows[0].Cells["ColumnUGroupName"].Value.ToString().Trim());

            DataRow[] rows = m_dtPriviledge.Select(oldFullFilter);
            if (rows.Length == 0)
                return;

            DataRow dr = rows[0];
            addFrm.DR = dr;
            // All six fields are overwritten from the dialog, while the row's original version
            // keeps the old key for the UPDATE's WHERE clause.
            if (addFrm.ShowDialog() == DialogResult.OK)
            {
                dr["FunctionID"] = addFrm.textBoxFunctionID.Tag.ToString();
                dr["FunctionName"] = addFrm.textBoxFunctionID.Text.ToString();
                dr["UserID"] = addFrm.comboBoxUserID.SelectedValue == null ? "0" : addFrm.comboBoxUserID.SelectedValue.ToString();
                dr["GroupID"] = addFrm.comboBoxGroupID.SelectedValue == null ? "0" : addFrm.comboBoxGroupID.SelectedValue.ToString();
                dr["PriviledgeValue"] = addFrm.numericUpDownPriviledgeValue.Value.ToString();
                dr["Remarks"] = addFrm.richTextBoxDiscription.Text;

                BindPriviledgeList();
            }

        }
        /// <summary>
        /// Marks the backing row of every selected grid row as Deleted and then rebinds. If a
        /// selected row's key matches no backing row, the handler returns at that point.
        /// </summary>
        private void buttonPriviledgeDelete_Click(object sender, EventArgs e)
        {
            if (dataGridViewPriviledge.SelectedRows.Count == 0)
            {
                MessageBox.Show("请选择编辑的项！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (MessageBox.Show("确认要删除吗？", CommonClass.DtsMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                return;
            foreach (DataGridViewRow dgRow in dataGridViewPriviledge.SelectedRows)
            {
                string filter1 = string.Format("FunctionID='{0}' AND UserID='{1}' AND GroupID='{2}'",
                    dgRow.Cells["ColumnUFunctionID"].Value.ToString().Trim(),
                    dgRow.Cells["ColumnUUserName"].Value.ToString().Trim(),
                    dgRow.Cells["ColumnUGroupName"].Value.ToString().Trim());


                DataRow[] rows = m_dtPriviledge.Select(filter1);
                if (rows.Length == 0)
                    return;
                rows[0].Delete();
            }
            BindPriviledgeList();

        }
        private void buttonPriviledgeSave_Click(object sender, EventArgs e)
        {
            SavePriviledge();

        }
        /// <summary>
        /// Writes pending privilege rows in two passes keyed by FunctionID, UserID and GroupID:
        /// first a DELETE for every row marked Deleted, then an INSERT or UPDATE for Added and
        /// Modified rows. Deletes go first because buttonPriviledgeAdd replaces a stored row by
        /// deleting it and adding one with the same key, so the stored row is removed before its
        /// replacement is inserted.
        /// </summary>
        private void SavePriviledge()
        {
            string strSql = "";
            string command = "";
            bool bSucceed = true;
            bool bDataChange = false;

            #region 先执行需要删除的权限
            foreach (DataRow dr in m_dtPriviledge.Rows)
            {
                if (dr.RowState == DataRowState.Deleted)
                {
                    // A Deleted row's values can be read only through its original version.
                    strSql = string.Format("delete from DTSFunctionPriviledgeTable  where FunctionID='{0}' and UserID='{1}' and GroupID='{2}'",
                        EscapeSql(dr["FunctionID", DataRowVersion.Original].ToString().Trim()),
                        EscapeSql(dr["UserID", DataRowVersion.Original].ToString().Trim()),
                        EscapeSql(dr["GroupID", DataRowVersion.Original].ToString().Trim()));
                    command = "3";
                    // Each result is ANDed in, so one failed DELETE already makes the save report
                    // failure and skips AcceptChanges.
                    bSucceed &= m_dbAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, strSql, command);
                }
            }
            #endregion

            #region 再保存其他修改
            foreach (DataRow dr in m_dtPriviledge.Rows)
            {
                if (dr.RowState != DataRowState.Unchanged)
                {
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            strSql = string.Format("insert into DTSFunctionPriviledgeTable(FunctionID,UserID,GroupID,PriviledgeValue,Remarks,CreateUser,CreateTime,TimeStamp)"
                                + "values ('{0}','{1}','{2}','{3}','{4}','{5}',getdate(),getdate())", EscapeSql(dr["FunctionID"].ToString().Trim()),
                                EscapeSql(dr["UserID"].ToString().Trim()),
                                EscapeSql(dr["GroupID"].ToString().Trim()), EscapeSql(dr["PriviledgeValue"].ToString().Trim()), EscapeSql(dr["Remarks"].ToString().Trim()), CallBackClass.OwnerID);
                            command = "1";
                            break;
                        case DataRowState.Modified:
                            // The WHERE clause uses the original key, so edits that change the
                            // function, user or group still reach the stored row.
                            strSql = string.Format("update DTSFunctionPriviledgeTable set FunctionID='{0}',UserID='{1}',GroupID='{2}',PriviledgeValue='{3}',Remarks='{4}' "
                                + "where FunctionID='{5}' and UserID='{6}' and GroupID='{7}'",
                                EscapeSql(dr["FunctionID"].ToString().Trim()), EscapeSql(dr["UserID"].ToString().Trim()), EscapeSql(dr["GroupID"].ToString().Trim()), EscapeSql(dr["PriviledgeValue"].ToString().Trim()),
                                EscapeSql(dr["Remarks"].ToString().Trim()),
                                EscapeSql(dr["FunctionID", DataRowVersion.Original].ToString().Trim()),
                                EscapeSql(dr["UserID", DataRowVersion.Original].ToString().Trim()),
                                EscapeSql(dr["GroupID", DataRowVersion.Original].ToString().Trim()));
                            command = "2";
                            break;
                        default:
                            break;
                    }
                    bSucceed &= m_dbAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, strSql, command);
                    bDataChange = true;
                }
            }
            #endregion
            if (bDataChange)
            {
                MessageBox.Show(string.Format("保存权限信息{0}!", (bSucceed ? "成功" : "失败")), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // The changes are accepted only when every statement succeeded; otherwise they stay
            // pending in the grid.
            if (bSucceed)
                m_dtPriviledge.AcceptChanges();
        }
        #endregion

        #region 预留功能列表设置
        /// <summary>
        /// Keeps a privilege row tied to either a user or a group. Choosing a real group (not -1)
        /// sets the user cell to -1, and choosing a real user sets the group cell to -1. Writing -1
        /// raises this handler again for the other column, where the -1 test stops it, so the pair
        /// settles after one round.
        /// </summary>
        private void dataGridViewPriviledge_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            //判断单元格的值是否改变，如果改变，需要清空另外一个相应的单元格的值
            if (e.RowIndex == -1)
                return;
            if (e.ColumnIndex == dataGridViewPriviledge.Columns["ColumnUGroupName"].Index)
            {
                DataGridViewComboBoxCell myRow = this.dataGridViewPriviledge.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
                // The value is compared as text, so both the int -1 written here and a string "-1"
                // from the bound data pass the test.
                if (myRow.Value.ToString().Trim() != "-1")
                {
                    DataGridViewComboBoxCell uRow = this.dataGridViewPriviledge.Rows[e.RowIndex].Cells["ColumnUUserName"] as DataGridViewComboBoxCell;
                    uRow.Value = -1;
                }
            }

            if (e.ColumnIndex == dataGridViewPriviledge.Columns["ColumnUUserName"].Index)
            {
                DataGridViewComboBoxCell uRow = this.dataGridViewPriviledge.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
                if (uRow.Value.ToString().Trim() != "-1")
                {
                    DataGridViewComboBoxCell myRow = this.dataGridViewPriviledge.Rows[e.RowIndex].Cells["ColumnUGroupName"] as DataGridViewComboBoxCell;
                    myRow.Value = -1;
                }

            }
        }

        /// <summary>
        /// Rebuilds the catalogue on the server from a fixed list: IDs 1–302 under the strategy
        /// heading, 500–513 for system maintenance and 520–527 for user management. Each becomes an
        /// INSERT with the current owner as creator. Statements are only collected here and run at
        /// the end.
        /// </summary>
        private void InitFunctionListData()
        {
            List<string> listSql = new List<string>();
            string strSql = "";

            #region 策略相关
            //导入证券组合
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "1", "证券组合模板管理-新增导入证券组合", "证券组合模板管理-新增导入证券组合 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //更新导入证券组合
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "2", "证券组合模板管理-更新导入证券组合", "证券组合模板管理-更新导入证券组合", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //复制证券组合
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "3", "证券组合模板管理-复制证券组合", "证券组合模板管理-复制证券组合 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //新增证券组合
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "4", "证券组合模板管理-新增证券组合", "证券组合模板管理-新增证券组合 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //编辑证券组合
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "5", "证券组合模板管理-编辑证券组合", "证券组合模板管理-编辑证券组合 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //删除证券组合
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "6", "证券组合模板管理-删除证券组合", "证券组合模板管理-删除证券组合 ", CallBackClass.OwnerID);
            listSql.Add(strSql);

            //修改交易策略名称
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "50", "交易策略管理-修改交易策略名称", "交易策略管理-修改交易策略名称 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //删除交易策略
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "51", "交易策略管理-删除交易策略", "交易策略管理-删除交易策略", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //编辑交易策略
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "52", "交易策略管理-编辑交易策略", "交易策略管理-编辑交易策略 ", CallBackClass.OwnerID);
            listSql.Add(strSql);

            //修改函数名称
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "100", "公共函数管理-修改函数名称", "公共函数管理-修改函数名称 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //删除函数
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "101", "公共函数管理-删除函数", "公共函数管理-删除函数 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //编辑函数
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "102", "公共函数管理-编辑函数", "公共函数管理-编辑函数 ", CallBackClass.OwnerID);
            listSql.Add(strSql);

            //新增日程
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "150", "交易策略日程管理-新增日程", "交易策略日程管理-新增日程 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //编辑日程
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "151", "交易策略日程管理-编辑日程", "交易策略日程管理-编辑日程 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //删除日程
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "152", "交易策略日程管理-删除日程", "交易策略日程管理-删除日程 ", CallBackClass.OwnerID);
            listSql.Add(strSql);

            //向交易方案添加交易策略
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "200", "向交易方案添加交易策略", "向交易方案添加交易策略 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //从交易方案删除交易策略
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "201", "从交易方案删除交易策略", "从交易方案删除交易策略 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //启动交易方案
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "202", "交易方案管理-启动交易方案", "交易方案管理-启动交易方案 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //停止交易方案
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "203", "交易方案管理-停止交易方案", "交易方案管理-停止交易方案 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //查看用户界面
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "204", "交易方案管理-查看用户界面", "交易方案管理-查看用户界面 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //启动并查看
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "205", "交易方案管理-启动并查看", "交易方案管理-启动并查看 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //查看回测
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "206", "交易方案管理-查看回测", "交易方案管理-查看回测 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //查看日志
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "207", "交易方案管理-查看日志", "交易方案管理-查看日志 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //启动参数设置
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "208", "交易方案管理-启动参数设置", "交易方案管理-启动参数设置 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //编辑策略
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "209", "交易方案管理-编辑策略", "交易方案管理-编辑策略 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //策略升级
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "210", "交易方案管理-策略升级", "交易方案管理-策略升级 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //策略导出
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "211", "交易方案管理-策略导出", "交易方案管理-策略导出 ", CallBackClass.OwnerID);
            listSql.Add(strSql);

            //复制交易方案
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "215", "交易方案管理-复制交易方案", "交易方案管理-复制交易方案 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //新增交易方案
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "216", "交易方案管理-新增交易方案", "交易方案管理-新增交易方案 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //从交易方案模板复制
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "217", "交易方案管理-从交易方案模板复制", "交易方案管理-从交易方案模板复制 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //编辑交易方案
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "218", "交易方案管理-编辑交易方案", "交易方案管理-编辑交易方案 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //删除交易方案
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "219", "交易方案管理-删除交易方案", "交易方案管理-删除交易方案 ", CallBackClass.OwnerID);
            listSql.Add(strSql);


            //新建私有策略
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "250", "策略函数编辑-新建私有策略", "策略函数编辑-新建私有策略 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //新建公有策略
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "251", "策略函数编辑-新建公有策略", "策略函数编辑-新建公有策略 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //新建私有函数
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "252", "策略函数编辑-新建私有函数", "策略函数编辑-新建私有函数 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //新建公有函数
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "253", "策略函数编辑-新建公有函数", "策略函数编辑-新建公有函数 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //提交策略
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "254", "策略函数编辑-提交策略", "策略函数编辑-提交策略 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //提交函数
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "255", "策略函数编辑-提交函数", "策略函数编辑-提交函数 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //正式发布策略
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "256", "策略函数编辑-正式发布策略", "策略函数编辑-正式发布策略", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //回测发布策略
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "257", "策略函数编辑-回测发布策略", "策略函数编辑-回测发布策略 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //打开策略
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "258", "策略函数编辑-打开策略", "策略函数编辑-打开策略 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //打开函数
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "259", "策略函数编辑-打开函数", "策略函数编辑-打开函数 ", CallBackClass.OwnerID);
            listSql.Add(strSql);


            //下单交易
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "300", "下单交易", "可以下单交易 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //审核交易策略
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "301", "审核交易策略", "可以审核其他用户的策略 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //删除客户端操作日志
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "302", "删除客户端操作日志", "删除客户端操作日志", CallBackClass.OwnerID);
            listSql.Add(strSql);
            #endregion

            #region 系统维护相关

            //显示交易方案/策略管理画面
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "500", "控制面板-显示交易方案/策略管理画面", "显示交易方案/策略管理画面 ", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //显示策略编辑画面
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "501", "控制面板-显示策略编辑画面", "显示策略编辑画面", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //显示交易菜单
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "502", "控制面板-显示交易菜单", "显示交易菜单", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //系统管理及设置
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "503", "控制面板-系统管理及设置-快捷交易", "显示用户快捷交易设置", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //查看客户端日志
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "505", "控制面板-系统管理-查看客户端日志", "显示查看客户端日志", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //功能权限管理
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "506", "控制面板-系统管理-功能权限管理", "显示系统功能列表及权限管理", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //下单线路管理
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "507", "控制面板-系统管理-下单线路管理", "显示下单线路管理", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //服务器部署管理
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "508", "控制面板-系统管理-服务器部署管理", "显示服务器部署管理", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //交易假日设置
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "509", "控制面板-系统管理-交易假日设置", "显示交易假日设置", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //发布绑定策略
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "510", "控制面板-系统管理-发布绑定策略", "显示重新发布绑定策略", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //数据导出管理
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "511", "控制面板-系统管理-数据导出管理", "显示数据导出管理", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //系统全局配置设置
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "512", "控制面板-系统管理-系统全局配置设置", "系统全局配置设置", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //SMOCXLicence导入
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "513", "控制面板-系统管理-SMOCXLicence导入", "SMOCXLicence导入", CallBackClass.OwnerID);
            listSql.Add(strSql);
            #endregion

            #region 用户管理相关

            //密码解锁
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "520", "用户管理-密码解锁", "可以重置用户密码", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //用户，客户维护
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "521", "用户管理-用户，客户维护", "管理用户,客户,虚拟账号", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //用户权限管理
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "522", "用户管理-用户权限管理", "管理可操作的用户", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //组管理
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "523", "用户管理-组管理", "管理组", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //组成员管理
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "524", "用户管理-组成员管理", "管组成员", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //客户管理
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "525", "用户管理-客户管理", "管理客户", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //资产账户管理
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "526", "用户管理-资产账户管理", "管理资产账户", CallBackClass.OwnerID);
            listSql.Add(strSql);
            //虚拟账户设置
            strSql = string.Format("insert into DTSFunctionListTable(FunctionID,FunctionName,Remarks,CreateTime,TimeStamp,CreateUser) values ({0},'{1}','{2}',getdate(),getdate(),'{3}')", "527", "用户管理-虚拟账户设置", "虚拟账户设置", CallBackClass.OwnerID);
            listSql.Add(strSql);
            #endregion
            // The table is emptied first so the fixed IDs can be inserted again; any row not in
            // the list, including ones added through this form, is no longer there afterwards. The
            // results of these calls are not checked.
            m_dbAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, "delete from DTSFunctionListTable", "3");
            foreach (string item in listSql)
            {
                m_dbAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, item, "1");
                // Inserts are sent one at a time, with a 50 ms pause after each.
                System.Threading.Thread.Sleep(50);
            }
        }

        #endregion

        #region 用户权限管理
        /// <summary>
        /// 初始化用户权限下拉复选框选项
        /// </summary>
        private void InitUserTableCombobox()
        {
            // Lists only the users the current owner may read: UserTable joined with
            // UserAccessTable rows whose UserID is the owner and whose ReadRight is '1'.
            string sql = string.Format("select u.UserID,u.UserName,u.Password,u.UserType from UserTable u inner join UserAccessTable a on u.UserID = a.AccessUserID where a.UserID = '{0}' and a.ReadRight='1'  order by a.UserID ASC", CallBackClass.OwnerID);
            DataTable tableUser = userAccess.QueryCommonTableSyncDBLib(CallBackClass.ClientSession, sql, "_UserTable", null);
            tableUser.AcceptChanges();
            //绑定用户
            cboUserAccessID.DataSource = tableUser.DefaultView;
            cboUserAccessID.DisplayMember = "UserName";
            cboUserAccessID.ValueMember = "UserID";
            // Starting with no selection leaves the combo text empty, which InitUserAccessTable
            // treats as no filter.
            cboUserAccessID.SelectedIndex = -1;
        }
        /// <summary>
        /// Shows each entry as ID:Name, for example 12:operator; InitUserAccessTable later splits
        /// this text at the colon to get the ID back.
        /// </summary>
        private void cboUserAccessID_Format(object sender, ListControlConvertEventArgs e)
        {
            DataRowView drv = (DataRowView)e.ListItem;
            if (drv != null && drv["UserID"] != null && drv["UserID"].ToString().Length > 0)
            {
                e.Value = string.Format("{0}:{1}", drv["UserID"].ToString().TrimEnd(), drv["UserName"].ToString().TrimEnd());
            }
        }

        private void buttonUserAccessRefresh_Click(object sender, EventArgs e)
        {
            InitUserAccessTable();
        }

        /// <summary>
        /// 载入用户权限列表
        /// </summary>
        public void InitUserAccessTable()
        {
            // Rebuilds the access grid. It takes the user ID from the combo text, queries access
            // rows (all of them when the text is empty), and copies them into a table with two
            // extra name columns for display.
            string whereFilter = string.Empty;

            //复选框name格式: 1:最高管理员
            #region 解析管理用户复选
            if (cboUserAccessID.Text.Trim() != "")
            {
                string tempFlags = cboUserAccessID.Text;
                // Text of "12:operator" yields "12"; text without a colon is used whole.
                if (tempFlags.IndexOf(":") != -1)
                {
                    tempFlags = tempFlags.Split(':')[0].Trim();
                }

                whereFilter = " AccessUserID='" + tempFlags + "'";
            }
            #endregion
            //填充用户表备用
            string sql = string.Format("Select UserID,UserName from dbo.UserTable order by UserID ASC");
            // The whole user table is read on each reload, so both names of every access row can
            // be looked up locally.
            DataTable userTable = userAccess.QueryCommonTableSyncDBLib(CallBackClass.ClientSession, sql, userAccess.GetResultEventName(), null);

            //权限表
            DataTable accessTable = userAccessTableAccess.CommonQueryTableSyncDBData(CallBackClass.ClientSession, userAccessTableAccess.GetUserAccessByCondition(whereFilter), userAccessTableAccess.GetResultEventName());
            // Clone copies the columns but no rows; the two added columns hold the looked-up
            // names.
            DataTable targetTable = accessTable.Clone();
            targetTable.Columns.Add("UserName", typeof(string));
            targetTable.Columns.Add("AccessUserName", typeof(string));
            //填充需要显示的数据
            foreach (DataRow dr in accessTable.Rows)
            {
                DataRow dRow = targetTable.NewRow();
                dRow["UserID"] = dr["UserID"].ToString().Trim();
                dRow["AccessUserID"] = dr["AccessUserID"].ToString().Trim();
                // A right is shown as 是 when the stored value is "1" and as 否 for anything else,
                // null included.
                if (dr["ReadRight"].ToString().Trim() == "1")
                {
                    dRow["ReadRight"] = "是";
                }
                else
                {
                    dRow["ReadRight"] = "否";
                }
                if (dr["WriteRight"].ToString().Trim() == "1")
                {
                    dRow["WriteRight"] = "是";
                }
                else
                {
                    dRow["WriteRight"] = "否";
                }

                string accessUserID = dr["UserID"].ToString().Trim();//根据此"用户号"查询出它的"用户名称"
                string otherUserID = dr["AccessUserID"].ToString().Trim();//根据此"被操作用户号"查询出它的"被操作用户名称"

                DataRow[] drsU = userTable.Select("UserID='" + accessUserID + "'");//用户
                DataRow[] drsO = userTable.Select("UserID='" + otherUserID + "'");//被操作用户
                
                // A user ID not found in UserTable leaves its name cell empty (DBNull).
                if (drsU != null && drsU.Length > 0)
                {
                    dRow["UserName"] = drsU[0]["UserName"].ToString().Trim();
                }
                if (drsO != null && drsO.Length > 0)
                {
                    dRow["AccessUserName"] = drsO[0]["UserName"].ToString().Trim();
                }

                targetTable.Rows.Add(dRow);
            }

            if (accessSource == null)
            {
                accessSource = targetTable;
                dgvUserAccess.DataSource = accessSource;
            }
            else
            {
                accessSource = targetTable;
                dgvUserAccess.DataSource = accessSource;
            }
        }

        /// <summary>
        /// Table bound to the access grid, replaced on every InitUserAccessTable call.
        /// </summary>
        private DataTable accessSource;
        private void btnQueryAccess_Click(object sender, EventArgs e)
        {
            InitUserAccessTable();
        }
        private void btnClearAccessCombo_Click(object sender, EventArgs e)
        {
            // Clearing the selection empties the combo text, so the next query or refresh lists
            // all access rows.
            cboUserAccessID.SelectedIndex = -1;
        }
        /// <summary>
        /// The grid is reloaded once the dialog closes, whatever its result.
        /// </summary>
        private void btnUserAccess_Click(object sender, EventArgs e)
        {
            RaltaVo.Dialogs.USBKeyTool.AddUserAccessDialog dialog = new RaltaVo.Dialogs.USBKeyTool.AddUserAccessDialog(null);
            dialog.ShowDialog();
            InitUserAccessTable();
        }
        /// <summary>
        /// Passes the selected row's values to the edit dialog as they appear in the grid, with the
        /// rights as 是/否, then reloads.
        /// </summary>
        private void btnUpdateUserAccess_Click(object sender, EventArgs e)
        {
            //这一块是修改查询结果
            if (dgvUserAccess.SelectedRows.Count > 0)
            {
                DataGridViewRow selectRow = dgvUserAccess.SelectedRows[0];

                string userID = selectRow.Cells["UserID"].Value.ToString();
                string userName = selectRow.Cells["UserName"].Value.ToString();
                string accessUserID = selectRow.Cells["AccessUserID"].Value.ToString();
                string accessUserName = selectRow.Cells["AccessUserName"].Value.ToString();
                string readRight = selectRow.Cells["ReadRight"].Value.ToString();
                string writeRight = selectRow.Cells["WriteRight"].Value.ToString();

                RaltaVo.Dialogs.USBKeyTool.AddUserAccessDialog dialog
                    = new RaltaVo.Dialogs.USBKeyTool.AddUserAccessDialog(userID, userName, accessUserID, accessUserName, readRight, writeRight, null);

                dialog.ShowDialog();

                InitUserAccessTable();
            }
        }
        /// <summary>
        /// Deletes straight in the database, one statement per selected row, formatting
        /// GetDeleteSql with the user ID and the accessed user ID and sending command "2". The grid
        /// is reloaded afterwards even if the answer was No or nothing was selected.
        /// </summary>
        private void btnDeleteUserAccess_Click(object sender, EventArgs e)
        {
            if (dgvUserAccess.SelectedRows.Count > 0)
            {
                DialogResult ret = MessageBox.Show("确定要删除吗?", CommonClass.DtsMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (ret == DialogResult.Yes)
                {
                    for (int i = 0; i < dgvUserAccess.SelectedRows.Count; i++)
                    {
                        DataGridViewRow row = dgvUserAccess.SelectedRows[i];
                        //查出此处是否有以下几个列
                        if (dgvUserAccess.Columns.Contains("UserID") && dgvUserAccess.Columns.Contains("AccessUserID"))
                        {
                            string userID = row.Cells["UserID"].Value.ToString().TrimEnd();
                            string accUserID = row.Cells["AccessUserID"].Value.ToString().Trim();

                            string sql = string.Format(userAccessTableAccess.GetDeleteSql(), userID, accUserID);

                            string command = "2";
                            userAccessTableAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, command);
                        }
                    }
                }
            }
            InitUserAccessTable();
        }
        private void btnCloseAccess_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region 功能权限设置查询
        /// <summary>
        /// Fills the user and group filter combos on the privilege tab with every group and every
        /// user. In both cases DisplayMember and ValueMember are set before DataSource.
        /// </summary>
        void InitFunctionQueryData()
        {
            //填充组
            DataAccess.Data.GroupTableAccess m_groupAccess = new DataAccess.Data.GroupTableAccess();
            DataTable m_dtGroup = m_groupAccess.QueryCommonTableSyncDBLib(CallBackClass.ClientSession, "Select GroupID,GroupName,LeaderUserID,Remarks from GroupTable order by GroupID ASC", "_GroupTable", null);
            m_dtGroup.NewRow();
            comboBoxfGroup.DisplayMember = "GroupName";
            comboBoxfGroup.ValueMember = "GroupID";

            comboBoxfGroup.DataSource = m_dtGroup.DefaultView;

            //填充用户
            DataAccess.Data.UserTableAccess m_userAccess = new DataAccess.Data.UserTableAccess();
            DataTable m_dtUser = m_userAccess.QueryCommonTableSyncDBLib(CallBackClass.ClientSession, "Select UserID,UserName from dbo.UserTable order by UserID ASC", "_UserTable", null);
            m_dtUser.NewRow();
            comboBoxfUser.DisplayMember = "UserName";
            comboBoxfUser.ValueMember = "UserID";
            comboBoxfUser.DataSource = m_dtUser.DefaultView;

        }

        /// <summary>
        /// Formats items as ID:Name, the same way as the access combo.
        /// </summary>
        private void comboBoxfUser_Format(object sender, ListControlConvertEventArgs e)
        {
            DataRowView drv = (DataRowView)e.ListItem;
            if (drv != null && drv["UserID"] != null && drv["UserID"].ToString().Length > 0)
            {
                e.Value = string.Format("{0}:{1}", drv["UserID"].ToString().TrimEnd(), drv["UserName"].ToString().TrimEnd());
            }
        }

        private void comboBoxfGroup_Format(object sender, ListControlConvertEventArgs e)
        {
            DataRowView drv = (DataRowView)e.ListItem;
            if (drv != null && drv["GroupID"] != null && drv["GroupID"].ToString().Length > 0)
            {
                e.Value = string.Format("{0}:{1}", drv["GroupID"].ToString().TrimEnd(), drv["GroupName"].ToString().TrimEnd());
            }
        }

        /// <summary>
        /// 初始化指定组的权限
        /// </summary>
        private void InitGroupPriviledge(string groupID)
        {
            //更新用户权限表,初始化组权限
            string strFilter = "";
            // For every current function, adds a row for the group with UserID -1 and
            // PriviledgeValue 0 unless one already exists, so the group view lists the whole
            // catalogue. The added rows are in the Added state and become INSERTs on the next
            // save. Existing rows are left alone, so repeated calls add nothing more.
            int existingCount = 0;
            // Select() leaves out functions deleted but not yet saved; their values can no longer be read.
            foreach (DataRow dr in m_dtFunctionList.Select())
            {
                strFilter = string.Format("FunctionID={0} and UserID='-1' and GroupID={1} ", dr["FunctionID"].ToString().Trim(), groupID);
                existingCount = m_dtPriviledge.Select(strFilter).Length;
                if (existingCount == 0)
                {
                    DataRow newDR = m_dtPriviledge.NewRow();
                    newDR["FunctionID"] = dr["FunctionID"].ToString().Trim();
                    newDR["FunctionName"] = dr["FunctionName"].ToString().Trim();
                    newDR["UserID"] = "-1";
                    newDR["GroupID"] = groupID;
                    newDR["PriviledgeValue"] = 0;
                    newDR["Remarks"] = "";
                    m_dtPriviledge.Rows.Add(newDR);
                }
            }

        }

        /// <summary>
        /// A real user selection clears the group combo and enables editing. Clearing the group
        /// raises that combo's handler with index -1, which does nothing, so the two combos do not
        /// toggle each other.
        /// </summary>
        private void comboBoxfUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxfUser.SelectedIndex != -1)
            {
                comboBoxfGroup.SelectedIndex = -1;
                buttonPriviledgeAdd.Enabled = true;
                buttonPriviledgeEdit.Enabled = true;
                buttonPriviledgeDelete.Enabled = true;
                buttonPriviledgeSave.Enabled = true;

                BindPriviledgeList();
            }
        }

        /// <summary>
        /// Selecting a group turns off add, edit and delete but leaves save on, since the group
        /// view is edited directly in the grid cells.
        /// </summary>
        private void comboBoxfGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxfGroup.SelectedIndex != -1)
            {
                comboBoxfUser.SelectedIndex = -1;
                buttonPriviledgeAdd.Enabled = false;
                buttonPriviledgeEdit.Enabled = false;
                buttonPriviledgeDelete.Enabled = false;
                buttonPriviledgeSave.Enabled = true;
                BindPriviledgeList();
            }

        }

        /// <summary>
        /// Chooses what the privilege grid shows from the filter combos. The two manager IDs get a
        /// fixed list. A user in any group gets a read-only copy of their own rows plus every group
        /// row with PriviledgeValue 1; the copy is a separate table, so edits there would not reach
        /// m_dtPriviledge. A user in no group gets the live view filtered by UserID, and a group
        /// gets the live view filtered by GroupID after missing rows are added.
        /// </summary>
        private void BindPriviledgeList()
        {
            string strFilter = "";
            if (comboBoxfUser.SelectedIndex != -1)
            {
                string userID = comboBoxfUser.SelectedValue.ToString();
                //如果查询的是管理员和客户管理员，显示固定权限
                if (userID == CallBackClass.AccoutManager || userID == CallBackClass.PriviledgeManager)
                {
                    BindManagerPriviledge(userID);
                    return;
                }
                //显示自己的及自己组的权限信息

                DataAccess.Data.GroupTableAccess m_groupAccess = new DataAccess.Data.GroupTableAccess();
                // Group membership is read from the server on every bind, so changes in
                // UserGroupTable show up without a reload.
                DataTable m_dtGroup = m_groupAccess.GetGroupUserTable(CallBackClass.ClientSession, string.Format(" select gu.GroupID,g.GroupName,gu.UserID,u.UserName from UserGroupTable gu inner join GroupTable g on gu.GroupID = g.GroupID inner join UserTable u on gu.UserID = u.UserID where u.UserID ='{0}' order by gu.GroupID ASC", userID));

                if (m_dtGroup.Rows.Count > 0)
                {
                    dataGridViewPriviledge.ReadOnly = true;
                    DataTable tb = m_dtPriviledge.Clone();
                    strFilter = string.Format("UserID='{0}'", userID);
                    DataRow[] rowsPri = m_dtPriviledge.Select(strFilter);
                    foreach (DataRow dr in rowsPri)
                    {
                        // ItemArray copies the values, so rows in the copy are detached from
                        // m_dtPriviledge.
                        tb.Rows.Add(dr.ItemArray);
                    }
                    foreach (DataRow item in m_dtGroup.Rows)
                    {
                        strFilter = string.Format("GroupID='{0}' and PriviledgeValue=1", item["GroupID"].ToString());
                        rowsPri = m_dtPriviledge.Select(strFilter);
                        foreach (DataRow dr in rowsPri)
                        {
                            tb.Rows.Add(dr.ItemArray);
                        }
                    }
                    // The return skips the final rebind, leaving the grid on the copy rather than
                    // the live table.
                    dataGridViewPriviledge.DataSource = tb.DefaultView;
                    return;
                }

                strFilter = string.Format("UserID='{0}'", comboBoxfUser.SelectedValue.ToString());
                m_dtPriviledge.DefaultView.RowFilter = strFilter;

            }
            else if (comboBoxfGroup.SelectedIndex != -1)
            {
                // When the group's row count differs from the catalogue's, for example 60
                // functions against 58 group rows, InitGroupPriviledge adds the two missing rows.
                strFilter = string.Format("GroupID='{0}'", comboBoxfGroup.SelectedValue.ToString());
                //得到当前组中已经设置的功能权限
                int setCount = m_dtPriviledge.Select(strFilter).Length;
                //判断当前组是否需要初始化其权限
                if (m_dtFunctionList.Rows.Count != setCount)
                {
                    InitGroupPriviledge(comboBoxfGroup.SelectedValue.ToString());
                }
                m_dtPriviledge.DefaultView.RowFilter = strFilter;
                dataGridViewPriviledge.ReadOnly = false;
            }
            // Reached for a user in no group, for a group, or with neither combo selected; in the
            // last case the view keeps whatever filter it had before.
            dataGridViewPriviledge.DataSource = m_dtPriviledge.DefaultView;

        }

        /// <summary>
        /// 绑定管理员权限
        /// </summary>
        private void BindManagerPriviledge(string userID)
        {
            // Shows a fixed list that is not saved: IDs 520–527 for the account manager and 506
            // for the privilege manager, each with GroupID -1 and value "1". The values follow the
            // table's column order FunctionID, FunctionName, UserID, GroupID, PriviledgeValue,
            // Remarks. All editing buttons are disabled, since these rows match no stored data.
            DataTable tb = m_dtPriviledge.Clone();
            if (userID == CallBackClass.AccoutManager)
            {
                tb.Rows.Add("520", "用户管理-密码解锁", userID, -1, "1", "");
                tb.Rows.Add("521", "用户管理-用户，客户维护", userID, -1, "1", "");
                tb.Rows.Add("522", "用户管理-用户权限管理", userID, -1, "1", "");
                tb.Rows.Add("523", "用户管理-组管理", userID, -1, "1", "");
                tb.Rows.Add("524", "用户管理-组成员管理", userID, -1, "1", "");
                tb.Rows.Add("525", "用户管理-客户管理", userID, -1, "1", "");
                tb.Rows.Add("526", "用户管理-资产账户管理", userID, -1, "1", "");
                tb.Rows.Add("527", "用户管理-虚拟账户设置", userID, -1, "1", "");
            }
            else
            {
                tb.Rows.Add("506", "控制面板-系统管理-功能权限管理", userID, -1, "1", "");
            }
            dataGridViewPriviledge.ReadOnly = true;
            dataGridViewPriviledge.DataSource = tb;
            buttonPriviledgeAdd.Enabled = false;
            buttonPriviledgeEdit.Enabled = false;
            buttonPriviledgeDelete.Enabled = false;
            buttonPriviledgeSave.Enabled = false;
        }


        #endregion

        /// <summary>
        /// Rewrites the server catalogue from InitFunctionListData's fixed list and then loads it
        /// into m_dtFunctionList again, so any unsaved catalogue edits are dropped.
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            InitFunctionListData();

            m_dtFunctionList = m_dbAccess.GetDTSFunctionListTable(CallBackClass.ClientSession, "select FunctionID,FunctionName,Remarks,ReserveString from DTSFunctionListTable");
            InitFunctionList();
        }

        
    }
}
