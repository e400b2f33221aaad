/*
 * Two role-module dialogs work against the WebServices4SLSM service and write their results back
 * one row per call. UserStrategyListDialog gathers the IDs already in a module, both from the
 * caller's dictionary and from the server, and offers only the L2C and VMLua strategies whose ID
 * is not among them. Each checked strategy is then saved as a role module item with the next sort
 * order. UserModifySSInModuleDialog loads a user's module items, keeps each server row on its list
 * item, and writes every row back with only CanDisplay taken from the checkbox.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using StrategyStudio.WebServicesInterface;

namespace StrategyStudio.Dialogs
{
    /// <summary>
    /// Adds strategies to a role's module: the server's L2C strategies (DTSStrategyListTable) and
    /// VMLua strategies (gdts_strategy) not yet in the module; the checked ones are added after
    /// the module's last sort order, and the dialog closes with OK.
    /// </summary>
    public class UserStrategyListDialog : Form
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private readonly ListView lvStrategies = new ListView { View = View.Details, CheckBoxes = true, FullRowSelect = true, Bounds = new Rectangle(12, 12, 456, 260) };
        /// <summary>
        /// Keyed by role module ID; only the entry for roleModuleID is read, and its strategy IDs
        /// are skipped alongside those the server already holds.
        /// </summary>
        private readonly Dictionary<int, List<string>> existModuleStrategy;
        private readonly int roleID;
        private readonly int roleModuleID;
        /// <summary>
        /// New items are numbered after this value, so they sort below the module's current items.
        /// </summary>
        private readonly int maxSortOrder;
        private readonly string dtsUserID;

        public UserStrategyListDialog(Dictionary<int, List<string>> existModuleStrategy, int roleID, int roleModuleID, int maxSortOrder, string dtsUserID)
        {
            this.existModuleStrategy = existModuleStrategy;
            this.roleID = roleID;
            this.roleModuleID = roleModuleID;
            this.maxSortOrder = maxSortOrder;
            this.dtsUserID = dtsUserID;
            Text = "添加模块策略";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(480, 315);
            lvStrategies.Columns.Add("类型", 60);
            lvStrategies.Columns.Add("策略名称", 200);
            lvStrategies.Columns.Add("策略ID", 110);
            lvStrategies.Columns.Add("版本", 80);
            Button btnOK = new Button { Text = "添加", Bounds = new Rectangle(312, 282, 75, 23) };
            btnOK.Click += btnOK_Click;
            Button btnCancel = new Button { Text = "取消", Bounds = new Rectangle(393, 282, 75, 23), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lvStrategies, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            // WebServiceInstance must be set before the form is shown; if it is null,
            // LoadStrategies returns at once and the list stays empty.
            Load += delegate { LoadStrategies(); };
        }

        public WebServices4SLSM WebServiceInstance { get; set; }

        private void LoadStrategies()
        {
            if (WebServiceInstance == null) return;
            List<string> exist = new List<string>();
            if (existModuleStrategy != null && existModuleStrategy.ContainsKey(roleModuleID)) exist.AddRange(existModuleStrategy[roleModuleID]);
            foreach (DataRow row in WebServiceInstance.GDTSModuleItemRoleGet(roleID, roleModuleID).Rows)
            {
                // VMLua rows are known by StrategyGUID and L2C rows by TemplateStrategyID, so the
                // exclusion list mixes both kinds, matching the first column of each query below.
                exist.Add(Convert.ToString(Convert.ToInt32(row["IsVMLuaSS"]) == 1 ? row["StrategyGUID"] : row["TemplateStrategyID"]));
            }
            // Add reads columns by position (0 is the ID, 1 the name, 2 the version), so the
            // select lists must keep this order.
            Add(WebServiceInstance.Query("select StrategyID, StrategyName, PublicVersionID from DTSStrategyListTable"), "L2C", exist);
            Add(WebServiceInstance.Query("select StrategyGUID, StrategyName, LastVersion from gdts_strategy"), "VMLua", exist);
        }

        private void Add(DataSet data, string type, List<string> exist)
        {
            if (data == null || data.Tables.Count == 0) return;
            foreach (DataRow row in data.Tables[0].Rows)
            {
                string id = Convert.ToString(row[0]);
                // List.Contains compares strings ordinally, so an ID that differs only in case or
                // spacing is still offered.
                if (exist.Contains(id)) continue;
                lvStrategies.Items.Add(new ListViewItem(new[] { type, Convert.ToString(row[1]), id, Convert.ToString(row[2]) }));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // btnOK has no DialogResult of its own, so returning here keeps the dialog open.
            if (lvStrategies.CheckedItems.Count == 0)
            {
                MessageBox.Show(this, "请选择要添加的策略。", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Pre-incremented per item, so with maxSortOrder 5 and three checked items the new
            // sort orders are 6, 7 and 8.
            int sortOrder = maxSortOrder;
            try
            {
                // Each item is sent in its own call; if one fails, the items before it are already
                // saved on the server, while the dialog stays open with the list unchanged.
                foreach (ListViewItem item in lvStrategies.CheckedItems)
                {
                    GDTSModuleItemRole itemRole = new GDTSModuleItemRole();
                    itemRole.RoleID = roleID;
                    itemRole.RoleModuleID = roleModuleID;
                    // Item.Text is the first column, the type tag that Add wrote.
                    itemRole.IsVMLuaSS = item.Text == "VMLua" ? 1 : 0;
                    // An L2C item fills the Template fields and a VMLua item fills StrategyGUID
                    // and VMLuaSS_Version; the unused pair is set to empty.
                    itemRole.TemplateStrategyID = itemRole.IsVMLuaSS == 0 ? item.SubItems[2].Text : "";
                    itemRole.TemplateVersionID = itemRole.IsVMLuaSS == 0 ? item.SubItems[3].Text : "";
                    itemRole.StrategyGUID = itemRole.IsVMLuaSS == 1 ? item.SubItems[2].Text : "";
                    itemRole.VMLuaSS_Version = itemRole.IsVMLuaSS == 1 ? item.SubItems[3].Text : "";
                    itemRole.StrategyName = item.SubItems[1].Text;
                    itemRole.PublishType = '0';
                    itemRole.DTSUserID = dtsUserID;
                    itemRole.CanOpen = itemRole.CanDisplay = 1;
                    itemRole.SortOrder = ++sortOrder;
                    itemRole.IconURL = itemRole.ReserveString = itemRole.Description = "";
                    WebServiceInstance.GDTSModuleItemRoleUpdate(itemRole);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Setting DialogResult on a modal form closes it, and OK is reached only when every
            // update has succeeded.
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// A user's own view of a module's strategies: which of the role's strategies the user shows
    /// (the user's choice is kept apart from the role's, per user).
    /// </summary>
    public class UserModifySSInModuleDialog : Form
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private readonly ListView lvStrategies = new ListView { View = View.Details, CheckBoxes = true, FullRowSelect = true, Bounds = new Rectangle(12, 12, 396, 240) };
        private readonly WebServices4SLSM webService;
        private readonly string dtsUserID;
        private readonly int roleModuleID;

        /// <summary>
        /// The roleSolutionID argument is not stored or read.
        /// </summary>
        public UserModifySSInModuleDialog(WebServices4SLSM webService, string dtsUserID, int roleSolutionID, int roleModuleID)
        {
            this.webService = webService;
            this.dtsUserID = dtsUserID;
            this.roleModuleID = roleModuleID;
            Text = "订阅策略";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(420, 295);
            lvStrategies.Columns.Add("显示", 50);
            lvStrategies.Columns.Add("策略名称", 180);
            lvStrategies.Columns.Add("描述", 160);
            Button btnOK = new Button { Text = "确定", Bounds = new Rectangle(252, 262, 75, 23) };
            btnOK.Click += btnOK_Click;
            Button btnCancel = new Button { Text = "取消", Bounds = new Rectangle(333, 262, 75, 23) };
            btnCancel.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { lvStrategies, btnOK, btnCancel });
            // Each server row is kept in the item's Tag so that OK can copy every field back. The
            // first column is left blank because the checkbox is drawn there.
            Load += delegate
            {
                foreach (DataRow row in webService.GDTSModuleItemDTSUserGet(dtsUserID, roleModuleID).Rows)
                {
                    ListViewItem item = new ListViewItem(new[] { "", Convert.ToString(row["StrategyName"]), Convert.ToString(row["Description"]) });
                    item.Checked = Convert.ToInt32(row["CanDisplay"]) == 1;
                    item.Tag = row;
                    lvStrategies.Items.Add(item);
                }
            };
        }

        /// <summary>
        /// Every item is written back, whether or not its checkbox changed. Only CanDisplay comes
        /// from the list; the other fields are copied from the loaded row, and ReserveString is
        /// cleared.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem lvi in lvStrategies.Items)
                {
                    DataRow row = (DataRow)lvi.Tag;
                    GDTSModuleItemDTSUser item = new GDTSModuleItemDTSUser();
                    item.UserModuleItemID = Convert.ToInt32(row["UserModuleItemID"]);
                    item.RoleModuleItemID = Convert.ToInt32(row["RoleModuleItemID"]);
                    item.RoleModuleID = roleModuleID;
                    item.DTSUserID = dtsUserID;
                    item.IsVMLuaSS = Convert.ToInt32(row["IsVMLuaSS"]);
                    item.TemplateStrategyID = Convert.ToString(row["TemplateStrategyID"]);
                    item.TemplateVersionID = Convert.ToString(row["TemplateVersionID"]);
                    string publishType = Convert.ToString(row["PublishType"]);
                    // Keeps only the first character. Convert.ToString turns DBNull into an empty
                    // string, so a missing PublishType becomes '0', while "1" becomes '1'.
                    item.PublishType = publishType.Length > 0 ? publishType[0] : '0';
                    item.StrategyGUID = Convert.ToString(row["StrategyGUID"]);
                    item.StrategyName = Convert.ToString(row["StrategyName"]);
                    item.VMLuaSS_Version = Convert.ToString(row["VMLuaSS_Version"]);
                    item.CanOpen = Convert.ToInt32(row["CanOpen"]);
                    item.CanDisplay = lvi.Checked ? 1 : 0;
                    item.IconURL = Convert.ToString(row["IconURL"]);
                    item.SortOrder = Convert.ToInt32(row["SortOrder"]);
                    item.Description = Convert.ToString(row["Description"]);
                    item.ReserveString = "";
                    webService.GDTSModuleItemDTSUserUpdate(item);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Reached only when every row has been written; the dialog closes without setting a
            // DialogResult.
            Close();
        }
    }
}
