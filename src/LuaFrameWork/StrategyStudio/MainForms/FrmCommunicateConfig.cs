/*
 * Lets the user keep a table of server entries shown in a read-only grid. Add and Modify open
 * FrmConfig as a modal dialog and copy its values into a new or existing DataRow only when it
 * returns OK. Delete asks for confirmation first. The table passed in is edited in place, not
 * copied, so the caller's table holds every change even if this dialog is then closed without OK.
 * Once data binding completes, the row named by selectedName becomes the current cell.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using StrategyStudio.Common;

namespace StrategyStudio.MainForms
{
    /// <summary>
    /// The server list of the log-in dialog (Name, IP, Port, IPPort, Protocol): servers are added and
    /// changed through FrmConfig, which checks them and writes them to the registry, and removed here
    /// from the registry; DataSource is the edited list.
    /// </summary>
    public class FrmCommunicateConfig : Form
    {
        /// <summary>
        /// Read-only, single selection and full-row select make CurrentRow the one row that Modify
        /// and Delete act on. Rows are never typed into the grid; they are only added through Edit.
        /// </summary>
        private readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, MultiSelect = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        private readonly DataTable dataSource;

        public FrmCommunicateConfig(DataTable services, string selectedName)
        {
            // The caller's table object itself is kept and edited. Edit and the selection handler
            // look columns up by name, so the table must carry Name, IP, Port, IPPort and
            // Protocol.
            dataSource = services ?? new DataTable();
            Text = "服务器设置";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 260);
            Icon = Properties.Resources.BRIVIFEN_Icon_New;
            grid.DataSource = dataSource;
            // The panel flows right to left, so the first button added, OK, sits at the far right
            // and Add at the far left.
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            // OK only sets DialogResult and saves nothing itself, because every add, change and
            // delete has already gone into the table.
            Button btnOK = new Button { Text = "确定", DialogResult = DialogResult.OK };
            Button btnDelete = new Button { Text = "删除" };
            Button btnModify = new Button { Text = "修改" };
            Button btnAdd = new Button { Text = "添加" };
            btnAdd.Click += delegate { Edit(null); };
            // The grid is bound to a DataTable, so the bound item is a DataRowView, and its Row is
            // the table row that Edit overwrites. With no current row, Modify does nothing.
            btnModify.Click += delegate { if (grid.CurrentRow != null) Edit(((DataRowView)grid.CurrentRow.DataBoundItem).Row); };
            btnDelete.Click += btnDelete_Click;
            buttons.Controls.AddRange(new Control[] { btnOK, btnDelete, btnModify, btnAdd });
            Controls.Add(grid);
            Controls.Add(buttons);
            AcceptButton = btnOK;
            // Every row is checked and the current cell is moved on each match, so the last row
            // whose Name equals selectedName ends up current. With no match, the grid keeps its
            // default current cell.
            grid.DataBindingComplete += delegate
            {
                foreach (DataGridViewRow row in grid.Rows)
                {
                    if (Convert.ToString(row.Cells["Name"].Value) == selectedName) grid.CurrentCell = row.Cells["Name"];
                }
            };
        }

        public DataTable DataSource
        {
            get { return dataSource; }
        }

        private static string RegistryPath
        {
            get { return @"Software\" + DesignView.Util.Strings.almetroRegistry + @"\" + DesignView.Util.Strings.StrategyStudio; }
        }

        /// <summary>
        /// Adds a server (row null) or changes the row's server through FrmConfig.
        /// </summary>
        private void Edit(DataRow row)
        {
            FrmConfig frm = row == null ? new FrmConfig(FrmConfig.ConfigType.Add)
                : new FrmConfig(FrmConfig.ConfigType.Modify, row["Name"].ToString(), row["IP"].ToString(), row["Port"].ToString(), row["Protocol"].ToString());
            frm.StartPosition = FormStartPosition.CenterParent;
            // Cancel leaves the table untouched. For Add, the new row is created only after OK, so
            // a cancelled add never leaves a blank row behind.
            if (frm.ShowDialog(this) != DialogResult.OK) return;
            if (row == null)
            {
                row = dataSource.NewRow();
                dataSource.Rows.Add(row);
            }
            row["Name"] = frm.ServerName;
            row["IP"] = frm.IP;
            row["Port"] = frm.Port;
            // IPPort is derived and rewritten on every edit so it stays in step with the other two
            // columns, e.g. IP "host" and Port "8080" give "host:8080".
            row["IPPort"] = frm.IP + ":" + frm.Port;
            row["Protocol"] = frm.Protocol;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (grid.CurrentRow == null) return;
            DataRow row = ((DataRowView)grid.CurrentRow.DataBoundItem).Row;
            if (MessageBox.Show(this, "确定删除服务器【" + row["Name"] + "】吗？", Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;
            RegistryHelp registry = new RegistryHelp();
            // The key path is the studio's registry path plus the server's Name. If that subkey is
            // missing, the registry is left alone, but the row is still removed.
            string path = RegistryPath + @"\" + row["Name"];
            if (registry.ExistSubKey(RegistryHelp.RegistryDomain.CurrentUser, path))
            {
                registry.DeleteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, path);
            }
            dataSource.Rows.Remove(row);
        }
    }
}
