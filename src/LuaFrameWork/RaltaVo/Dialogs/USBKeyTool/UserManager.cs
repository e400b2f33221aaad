/*
 * Shows groups in a top grid and, below it, the users of whichever group row is current. On load
 * the groups are filled first and then the users. Each change of group selection fetches the full
 * user table again and filters it in memory by that group's GroupID.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DataAccess.Data;
using LuaFrameWork;

namespace RaltaVo.Dialogs.USBKeyTool
{
    /// <summary>
    /// 用户组管理: the groups (top) and the users of the chosen group (bottom), which GroupDialog
    /// refreshes after it adds or changes a group.
    /// </summary>
    public class UserManager : BaseParentForm
    {
        private readonly DataGridView dataGridViewGroup = new DataGridView();
        private readonly DataGridView dataGridViewGroupUser = new DataGridView();
        private readonly GroupTableAccess m_groupAccess = new GroupTableAccess();

        public UserManager()
        {
            Text = "用户组管理";
            Width = 560;
            Height = 480;
            // The Fill grid is added before the Top grid, so docking lays out the group grid first
            // and the user grid takes the space left below it. The height of 200 only matters for
            // the Top grid.
            foreach (DataGridView grid in new[] { dataGridViewGroupUser, dataGridViewGroup })
            {
                grid.Dock = grid == dataGridViewGroup ? DockStyle.Top : DockStyle.Fill;
                grid.Height = 200;
                grid.ReadOnly = true;
                grid.AllowUserToAddRows = false;
                grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Controls.Add(grid);
            }
            dataGridViewGroup.SelectionChanged += delegate { LoadGroupInfo(); };
            Load += delegate { InitGroup(); LoadGroupInfo(); };
        }

        /// <summary>Loads the groups.</summary>
        public void InitGroup()
        {
            dataGridViewGroup.DataSource = m_groupAccess.QueryCommonTableSyncDBLib(CallBackClass.ClientSession,
                GroupTableAccess.LOADGROUPTABLE, m_groupAccess.GetResultEventName(), null);
        }

        /// <summary>Shows the users of the chosen group.</summary>
        public void LoadGroupInfo()
        {
            DataTable users = m_groupAccess.GetGroupUserTable(CallBackClass.ClientSession, GroupTableAccess.QUERY_GROUPUSERDATA);
            if (dataGridViewGroup.CurrentRow != null)
            {
                // Single quotes are doubled for RowFilter syntax, so a GroupID of A'B gives the
                // filter GroupID = 'A''B'. With no current row the view stays unfiltered and lists
                // every user.
                users.DefaultView.RowFilter = string.Format("GroupID = '{0}'", dataGridViewGroup.CurrentRow.Cells["GroupID"].Value.ToString().Trim().Replace("'", "''"));
            }
            dataGridViewGroupUser.DataSource = users.DefaultView;
        }
    }
}
