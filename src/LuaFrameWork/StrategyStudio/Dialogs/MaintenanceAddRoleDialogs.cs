/*
 * Lets a maintainer pick server items to attach to a role. The abstract base holds a checked list
 * view, and each subclass constructor fills it through LoadItems. On Add, the base numbers the
 * checked items onward from the role's last sort order. It hands each one to the subclass's
 * AddItem, which sends one web service update. The solution dialog limits sub-administrators to
 * solutions they manage. The module dialog also shows each module's icon from a supplied byte map.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using StrategyStudio.WebServicesInterface;

namespace StrategyStudio.Dialogs
{
    /// <summary>
    /// Lists the server's items not yet given to the role; the checked ones are added after the
    /// role's last sort order, each by its own call, and the dialog closes with OK.
    /// </summary>
    public abstract class MaintenanceAddRoleItemsDialog : Form
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        protected readonly ListView lvItems = new ListView();
        /// <summary>
        /// Subclasses use this both to fetch the candidate rows and to send each addition.
        /// </summary>
        protected readonly WebServices4SLSM webService;
        /// <summary>
        /// This is the highest sort order the role already uses; new items are numbered after it.
        /// </summary>
        private readonly int maxSortOrder;

        protected MaintenanceAddRoleItemsDialog(WebServices4SLSM webService, int maxSortOrder)
        {
            this.webService = webService;
            this.maxSortOrder = maxSortOrder;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(360, 320);
            lvItems.SetBounds(12, 12, 336, 260);
            lvItems.View = View.List;
            lvItems.CheckBoxes = true;
            Button btnOK = new Button { Text = "添加", Bounds = new Rectangle(192, 285, 75, 23) };
            btnOK.Click += btnOK_Click;
            Button btnCancel = new Button { Text = "取消", Bounds = new Rectangle(273, 285, 75, 23), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lvItems, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Adds one item: its server ID and the sort order it gets.
        /// </summary>
        protected abstract void AddItem(int id, int sortOrder);

        /// <summary>
        /// Adds one list entry per row whose ID is not in exclude and which offered accepts. Each
        /// entry shows DisplayName and keeps the ID in Tag for btnOK_Click. A null table leaves the
        /// list empty.
        /// </summary>
        protected void LoadItems(DataTable table, string idColumn, ICollection<int> exclude, Predicate<DataRow> offered)
        {
            if (table == null) return;
            foreach (DataRow row in table.Rows)
            {
                // Every row needs a convertible ID, since Convert.ToInt32 throws on DBNull.
                int id = Convert.ToInt32(row[idColumn]);
                if (exclude.Contains(id) || !offered(row)) continue;
                ListViewItem item = lvItems.Items.Add(row["DisplayName"].ToString());
                item.Tag = id;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lvItems.CheckedItems.Count == 0)
            {
                MessageBox.Show(this, "请选择要添加的项。", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Sort orders follow the checked-list order. With maxSortOrder 5 and three items
            // checked, they get 6, 7 and 8.
            int sortOrder = maxSortOrder;
            try
            {
                foreach (ListViewItem item in lvItems.CheckedItems)
                {
                    AddItem((int)item.Tag, ++sortOrder);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// 给角色添加解决方案；子管理员只能添加自己管理的解决方案
    /// </summary>
    public class MaintenanceAddRoleSolutionDialog : MaintenanceAddRoleItemsDialog
    {
        private readonly int roleID;

        /// <summary>
        /// solutionIDs are the solutions the role already has, and they are left out of the list.
        /// isAdmin and dtsUserID decide which of the rest are offered.
        /// </summary>
        public MaintenanceAddRoleSolutionDialog(WebServices4SLSM webService, List<int> solutionIDs, int maxSortOrder, int roleID, string dtsUserID, bool isAdmin)
            : base(webService, maxSortOrder)
        {
            Text = "添加解决方案";
            this.roleID = roleID;
            DataTable table = webService.GDTSSolutionGetAll();
            // An administrator sees every solution. Otherwise a row is offered when the table has
            // no ManagerID column, or when its ManagerID text equals dtsUserID.
            LoadItems(table, "SolutionID", solutionIDs,
                row => isAdmin || !table.Columns.Contains("ManagerID") || row["ManagerID"].ToString() == dtsUserID);
        }

        protected override void AddItem(int id, int sortOrder)
        {
            GDTSSolutionRole solutionRole = new GDTSSolutionRole();
            solutionRole.RoleID = roleID;
            solutionRole.SolutionID = id;
            // New links start both openable and displayable.
            solutionRole.CanOpen = 1;
            solutionRole.CanDisplay = 1;
            solutionRole.SortOrder = sortOrder;
            solutionRole.ReserveString = string.Empty;
            webService.GDTSSolutionRoleUpdate(solutionRole);
        }
    }

    /// <summary>
    /// 给角色的解决方案添加模块，列表显示模块图标
    /// </summary>
    public class MaintenanceAddRoleModuleDialog : MaintenanceAddRoleItemsDialog
    {
        private readonly int roleID;
        private readonly int roleSolutionID;

        public MaintenanceAddRoleModuleDialog(WebServices4SLSM webService, List<int> moduleIDs, int maxSortOrder, int roleID, int roleSolutionID, Image noPicture, Dictionary<string, byte[]> icons)
            : base(webService, maxSortOrder)
        {
            Text = "添加模块";
            this.roleID = roleID;
            this.roleSolutionID = roleSolutionID;
            DataTable table = webService.GDTSModuleGetAll();
            // Every module not already on the role is offered, with no manager filter.
            LoadItems(table, "ModuleID", moduleIDs, row => true);
            lvItems.View = View.SmallIcon;
            // Image index 0 is the noPicture image when one is given, and found icons are appended
            // after it.
            lvItems.SmallImageList = new ImageList { ImageSize = new Size(16, 16) };
            if (noPicture != null) lvItems.SmallImageList.Images.Add(noPicture);
            // If the table has no IconURL column, the items keep no image.
            if (table == null || !table.Columns.Contains("IconURL")) return;
            foreach (ListViewItem item in lvItems.Items)
            {
                // Finds the item's source row again by its numeric ID, so the filter reads, for
                // example, ModuleID=12.
                DataRow row = table.Select("ModuleID=" + item.Tag)[0];
                byte[] icon;
                // Icons are keyed by the file-name part of IconURL, so a value ending in
                // icons/a.png is looked up as a.png.
                if (icons != null && icons.TryGetValue(Path.GetFileName(row["IconURL"].ToString()), out icon))
                {
                    using (MemoryStream ms = new MemoryStream(icon))
                    {
                        lvItems.SmallImageList.Images.Add(Image.FromStream(ms));
                    }
                    // The item points at the image just appended, which is always the last one in
                    // the list.
                    item.ImageIndex = lvItems.SmallImageList.Images.Count - 1;
                }
                else if (noPicture != null)
                {
                    // A module with no matching icon uses the placeholder. With no placeholder, it
                    // keeps the default index and shows no image.
                    item.ImageIndex = 0;
                }
            }
        }

        protected override void AddItem(int id, int sortOrder)
        {
            GDTSModuleRole moduleRole = new GDTSModuleRole();
            moduleRole.RoleID = roleID;
            moduleRole.ModuleID = id;
            // The new module link is tied both to the role and to the role's solution link passed
            // to the constructor.
            moduleRole.RoleSolutionID = roleSolutionID;
            moduleRole.CanOpen = 1;
            moduleRole.CanDisplay = 1;
            moduleRole.SortOrder = sortOrder;
            webService.GDTSModuleRoleUpdate(moduleRole);
        }
    }
}
