/*
 * Loads the current owner's rows from gdts_usersettings into a grid where only SettingValue is
 * editable. Saving sends one UPDATE per modified row and then reloads. The style combo works apart
 * from this: each change raises RefreshControlBarColor with the selected index as a string and
 * saves nothing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LuaFrameWork;
using StrategyMonitor.Server;

namespace RaltaVo.Dialogs.UserSetting
{
    /// <summary>
    /// The user's own settings kept by the web service (gdts_usersettings: ID, name, value,
    /// description) and the control bar's colour style ("0" plain, "1" coloured).
    /// </summary>
    public class UserSettingDialog : GridDialog
    {
        public delegate void RefreshControlBarColorHandler(string styleID);

        /// <summary>Raised when the user picks another control bar style.</summary>
        public event RefreshControlBarColorHandler RefreshControlBarColor;

        private DataTable m_table;
        private ComboBox comboBoxStyle = new ComboBox();

        public UserSettingDialog()
            : base("用户设置")
        {
            this.AddButton("关闭", delegate { this.Close(); });
            this.AddButton("保存", this.buttonSave_Click);
            this.comboBoxStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxStyle.Items.AddRange(new object[] { "0 无背景色", "1 背景色" });
            this.comboBoxStyle.Dock = DockStyle.Top;
            this.comboBoxStyle.SelectedIndexChanged += delegate
            {
                if (this.RefreshControlBarColor != null)
                {
                    this.RefreshControlBarColor(this.comboBoxStyle.SelectedIndex.ToString());
                }
            };
            this.Controls.Add(this.comboBoxStyle);
            // Moves the combo to index 1 of the Controls collection, which sets its place in the
            // docking order among the base dialog's controls.
            this.Controls.SetChildIndex(this.comboBoxStyle, 1);
        }

        protected override void LoadData()
        {
            DataSet ds = WebServiceHelper.GetInstance().Query(string.Format("select SettingID,SettingName,SettingValue,Description from gdts_usersettings where UserID='{0}'", EscapeSqlValue(CallBackClass.OwnerID)));
            this.m_table = ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
            // Marks every loaded row Unchanged, so only rows the user edits afterwards become
            // Modified and get saved.
            this.m_table.AcceptChanges();
            this.Grid.DataSource = this.m_table;
            foreach (DataGridViewColumn column in this.Grid.Columns)
            {
                column.ReadOnly = column.Name != "SettingValue";
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Both calls push a pending cell edit into its DataRow. Without them, the value still
            // being edited would not mark its row Modified and would be skipped.
            this.Grid.EndEdit();
            this.Grid.BindingContext[this.m_table].EndCurrentEdit();
            bool success = true;
            foreach (DataRow row in this.m_table.Rows)
            {
                if (row.RowState == DataRowState.Modified)
                {
                    // The &= operator does not short-circuit, so every modified row is still sent
                    // after a failure. success ends false if any update affects no rows, and stays
                    // true when nothing was modified.
                    success &= WebServiceHelper.GetInstance().Execute(string.Format("update gdts_usersettings set SettingValue = '{0}' where UserID='{1}' and SettingID='{2}'", EscapeSqlValue(row["SettingValue"]), EscapeSqlValue(CallBackClass.OwnerID), EscapeSqlValue(row["SettingID"]))) > 0;
                }
            }
            Tell(success);
            this.LoadData();
        }
    }
}
