using System.Drawing;
using System.Windows.Forms;

namespace StrategyStudio.Dialogs
{
    partial class MaintenanceDialog
    {
        private WebServicesInterface.WebServices4SLSM m_WebService;
        /// <summary>
        /// 是否超级管理员(否则为子管理员)
        /// </summary>
        private bool m_IsAdmin;
        private bool m_SolutionUserCellValueChanged;
        private bool m_ModuleUserCellValueChanged;
        private bool m_ModuleStrategyCellValueChanged;
        private volatile bool m_IsGetIcons;
        private volatile bool m_IsGetAllRoleRelationDataTable;
        private volatile bool m_GettingAllRoleRelationDataTable;
        private bool m_HasLogicModuleID;
        private bool m_IsTreeMouseDown;
        private TreeNode preRootNode;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new TabControl { Dock = DockStyle.Fill };
            this.roleTabPage = new TabPage("角色") { Name = "roleTabPage" };
            this.userTabPage = new TabPage("角色用户") { Name = "userTabPage" };
            this.ModuletabPage = new TabPage("权限") { Name = "ModuletabPage" };
            this.standardSolutionTabPage = new TabPage("解决方案") { Name = "standardSolutionTabPage" };
            this.standardModuleTabPage = new TabPage("模块") { Name = "standardModuleTabPage" };
            this.tabControl1.TabPages.AddRange(new TabPage[] { roleTabPage, userTabPage, ModuletabPage, standardSolutionTabPage, standardModuleTabPage });
            this.tabControl1.MouseDown += tabControl1_MouseDown;

            // 角色
            this.roleGrid = NewGrid("roleGrid",
                Col(new DataGridViewTextBoxColumn(), "RoleID", "角色ID", "RoleID"),
                Col(new DataGridViewTextBoxColumn(), "RoleName", "角色名称", "RoleName"),
                Col(new DataGridViewTextBoxColumn(), "Description", "描述", "Description"));
            // Above the role buttons (anchored to the page's first size, it grew over them)
            this.roleGrid.Dock = DockStyle.Fill;
            this.roleGrid.CellMouseDown += roleGrid_CellMouseDown;
            this.roleGrid.CellMouseUp += roleGrid_CellMouseUp;
            this.roleGrid.SelectionChanged += roleGrid_SelectionChanged;
            this.roleGrid.CellDoubleClick += roleGrid_CellDoubleClick;
            this.btnRefresh = NewButton("刷新", btnRefresh_Click);
            this.btnAddRole = NewButton("添加", btnAddRole_Click);
            this.btnModifyRole = NewButton("修改", btnModifyRole_Click);
            this.btnDeleteRole = NewButton("删除", btnDeleteRole_Click);
            this.roleTabPage.Controls.Add(roleGrid);
            this.roleTabPage.Controls.Add(ButtonBar(btnRefresh, btnAddRole, btnModifyRole, btnDeleteRole));
            this.ModifyToolStripMenuItem = new ToolStripMenuItem("修改", null, ModifyToolStripMenuItem_Click);
            this.DeleteToolStripMenuItem = new ToolStripMenuItem("删除", null, DeleteToolStripMenuItem_Click);
            this.contextMenuStripRole = new ContextMenuStrip(components);
            this.contextMenuStripRole.Items.AddRange(new ToolStripItem[] { ModifyToolStripMenuItem, DeleteToolStripMenuItem });

            // 角色用户
            this.roleGridRelation = NewGrid("roleGridRelation",
                Col(new DataGridViewTextBoxColumn(), "RoleIDRelation", "角色ID", "RoleID"),
                Col(new DataGridViewTextBoxColumn(), "RoleNameRelation", "角色名称", "RoleName"));
            this.roleGridRelation.MultiSelect = false;
            this.roleGridRelation.Dock = DockStyle.Left;
            this.roleGridRelation.Width = 300;
            this.roleGridRelation.SelectionChanged += roleGridRelation_SelectionChanged;
            this.dtsUserGrid = NewGrid("dtsUserGrid",
                Col(new DataGridViewTextBoxColumn(), "DTSUserID", "DTS用户", "DTSUserID"),
                Col(new DataGridViewTextBoxColumn(), "DescriptionUser", "描述", "Description"));
            this.dtsUserGrid.SelectionChanged += dtsUserGrid_SelectionChanged;
            this.dtsUserGrid.CellMouseUp += dtsUserGrid_CellMouseUp;
            this.dtsUserGrid.CellMouseDown += dtsUserGrid_CellMouseDown;
            this.dtsUserGrid.CellDoubleClick += dtsUserGrid_CellDoubleClick;
            this.btnRefreshRelation = NewButton("刷新", btnRefreshRelation_Click);
            this.btnAddUser = NewButton("添加", btnAddUser_Click);
            this.btnModifyUser = NewButton("修改", btnModifyUser_Click);
            this.btnDeleteUser = NewButton("删除", btnDeleteUser_Click);
            this.userTabPage.Controls.Add(dtsUserGrid);
            this.userTabPage.Controls.Add(roleGridRelation);
            this.userTabPage.Controls.Add(ButtonBar(btnRefreshRelation, btnAddUser, btnModifyUser, btnDeleteUser));
            this.ModifyUserToolStripMenuItem = new ToolStripMenuItem("修改", null, ModifyUserToolStripMenuItem_Click);
            this.DeleteUserToolStripMenuItem = new ToolStripMenuItem("删除", null, DeleteUserToolStripMenuItem_Click);
            this.contextMenuStripUser = new ContextMenuStrip(components);
            this.contextMenuStripUser.Items.AddRange(new ToolStripItem[] { ModifyUserToolStripMenuItem, DeleteUserToolStripMenuItem });

            // 权限：角色/用户树，及其解决方案、模块和模块策略
            this.treeViewUserModule = new TreeView { Dock = DockStyle.Left, Width = 200, HideSelection = false };
            this.treeViewUserModule.AfterSelect += treeViewUserModule_AfterSelect;
            this.SolutionManagerIDColumn = Col(new DataGridViewTextBoxColumn(), "SolutionManagerIDColumn", "子管理员", null);
            this.dataGridViewSolutionUser = NewGrid("dataGridViewSolutionUser",
                Col(new DataGridViewTextBoxColumn(), "SolutionDisplayNameColumn", "解决方案", null),
                Col(new DataGridViewCheckBoxColumn(), "SolutionCanOpenColumn", "可打开", null),
                Col(new DataGridViewCheckBoxColumn(), "SolutionCanDisplayColumn", "可显示", null),
                Col(new DataGridViewTextBoxColumn(), "SolutionDescriptionColumn", "描述", null),
                Col(new DataGridViewTextBoxColumn(), "SolutionSortOrderColumn", "顺序", null),
                SolutionManagerIDColumn,
                Col(new DataGridViewTextBoxColumn(), "SolutionUserRoleSolutionID", "RoleSolutionID", null),
                Col(new DataGridViewTextBoxColumn(), "RoleSolutionID", "RoleSolutionID", null),
                Col(new DataGridViewTextBoxColumn(), "SolutionUserRoleID", "RoleID", null),
                Col(new DataGridViewTextBoxColumn(), "SolutionUserSolutionID", "SolutionID", null),
                Col(new DataGridViewTextBoxColumn(), "SolutionUserReserveString", "ReserveString", null),
                Col(new DataGridViewTextBoxColumn(), "SolutionIconURLColumn", "IconURL", null));
            this.dataGridViewSolutionUser.CellValueChanged += dataGridViewSolutionUser_CellValueChanged;
            this.dataGridViewSolutionUser.RowsRemoved += dataGridViewSolutionUser_RowsRemoved;
            this.dataGridViewSolutionUser.SelectionChanged += dataGridViewSolutionUser_SelectionChanged;
            this.toolStripButtonSolutionUserAdd = NewToolButton("添加", toolStripButtonSolutionUserAdd_Click);
            this.toolStripButtonSolutionUserDelete = NewToolButton("删除", toolStripButtonSolutionUserDelete_Click);
            this.toolStripButtonSolutionUserModify = NewToolButton("修改", toolStripButtonSolutionUserModify_Click);
            this.toolStripButtonSolutionUserModify.VisibleChanged += toolStripButtonSolutionUserModify_VisibleChanged;
            this.toolStripButtonSolutionUserSave = NewToolButton("保存", toolStripButtonSolutionUserSave_Click);
            this.buttonSolutionUp = NewButton("上移", buttonSolutionUp_Click);
            this.buttonSolutionDown = NewButton("下移", buttonSolutionDown_Click);

            this.dataGridViewModuleUser = NewGrid("dataGridViewModuleUser",
                Col(new DataGridViewTextBoxColumn(), "ModuleUserDisplayNameColumn", "模块", null),
                Col(new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom, ValueType = typeof(byte[]) }, "ModuleUserIconColumn", "图标", null),
                Col(new DataGridViewCheckBoxColumn(), "ModuleUserCanOpenColumn", "可打开", null),
                Col(new DataGridViewCheckBoxColumn(), "ModuleUserCanDisplayColumn", "可显示", null),
                Col(new DataGridViewTextBoxColumn(), "ModuleUserDescriptionColumn", "描述", null),
                Col(new DataGridViewTextBoxColumn(), "ModuleUserSortOrder", "顺序", null),
                Col(new DataGridViewTextBoxColumn(), "ModuleUserRoleModuleID", "RoleModuleID", null),
                Col(new DataGridViewTextBoxColumn(), "ModuleUserRoleID", "RoleID", null),
                Col(new DataGridViewTextBoxColumn(), "ModuleUserModuleID", "ModuleID", null),
                Col(new DataGridViewTextBoxColumn(), "ModuleUserIconURLColumn", "IconURL", null));
            this.dataGridViewModuleUser.CellValueChanged += dataGridViewModuleUser_CellValueChanged;
            this.dataGridViewModuleUser.SelectionChanged += dataGridViewModuleUser_SelectionChanged;
            this.dataGridViewModuleUser.RowsRemoved += dataGridViewModuleUser_RowsRemoved;
            this.toolStripButtonModuleUserAdd = NewToolButton("添加", toolStripButtonModuleUserAdd_Click);
            this.toolStripButtonModuleUserDelete = NewToolButton("删除", toolStripButtonModuleUserDelete_Click);
            this.toolStripButtonModuleUserModify = NewToolButton("修改", toolStripButtonModuleUserModify_Click);
            this.toolStripButtonModuleUserModify.VisibleChanged += toolStripButtonModuleUserModify_VisibleChanged;
            this.toolStripButtonModuleUserSave = NewToolButton("保存", toolStripButtonModuleUserSave_Click);
            this.btnModuleUp = NewButton("上移", btnModuleUp_Click);
            this.btnModuleDown = NewButton("下移", btnModuleDown_Click);

            this.dataGridViewModuleStrategy = NewGrid("dataGridViewModuleStrategy",
                Col(new DataGridViewTextBoxColumn(), "ColumnModuleType", "类型", null),
                Col(new DataGridViewTextBoxColumn(), "ColumnStrategyName", "策略名称", null),
                Col(new DataGridViewTextBoxColumn(), "ColumnStrategyID", "策略ID", null),
                Col(new DataGridViewTextBoxColumn(), "ColumnSVNVersion", "版本", null),
                Col(new DataGridViewCheckBoxColumn(), "ColumnStrategyCanDisplay", "可显示", null),
                Col(new DataGridViewCheckBoxColumn(), "ColumnStrategyCanOpen", "可打开", null),
                Col(new DataGridViewTextBoxColumn(), "ColumnStrategyDescription", "描述", null),
                Col(new DataGridViewTextBoxColumn(), "ColumnSortOrder", "顺序", null),
                Col(new DataGridViewTextBoxColumn(), "ColumnStrategyIconURL", "IconURL", null),
                Col(new DataGridViewTextBoxColumn(), "ColumnRoleModuleItemID", "RoleModuleItemID", null),
                Col(new DataGridViewTextBoxColumn(), "ColumnRoleModuleID", "RoleModuleID", null));
            this.dataGridViewModuleStrategy.CellValueChanged += dataGridViewModuleStrategy_CellValueChanged;
            this.toolStripButtonAddModuleStrategy = NewToolButton("添加", toolStripButtonAddModule_Click);
            this.toolStripButtonDeleteModuleStrategy = NewToolButton("删除", toolStripButtonDeleteModuleStrategy_Click);
            this.toolStripButtonModifyModuleStrategy = NewToolButton("修改", toolStripButtonModifyModuleStrategy_Click);
            this.toolStripButtonModifyModuleStrategy.VisibleChanged += toolStripButtonModifyModuleStrategy_VisibleChanged;
            this.toolStripButtonSaveModuleStrategy = NewToolButton("保存", toolStripButtonSaveModuleStrategy_Click);
            this.toolStripButtonBroadcastSSList = NewToolButton("广播策略模块", toolStripButtonBroadcastSSList_Click);
            this.btnUpModuleStrategy = NewButton("上移", btnUpModuleStrategy_Click);
            this.btnDownModuleStrategy = NewButton("下移", btnDownModuleStrategy_Click);
            this.toolStripButtonSolutionUserSave.Visible = this.toolStripButtonModuleUserSave.Visible = this.toolStripButtonSaveModuleStrategy.Visible = false;

            TableLayoutPanel rights = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 3 };
            for (int i = 0; i < 3; i++) rights.RowStyles.Add(new RowStyle(SizeType.Percent, 33.3F));
            rights.Controls.Add(Section("解决方案", dataGridViewSolutionUser, buttonSolutionUp, buttonSolutionDown,
                toolStripButtonSolutionUserAdd, toolStripButtonSolutionUserDelete, toolStripButtonSolutionUserModify, toolStripButtonSolutionUserSave), 0, 0);
            rights.Controls.Add(Section("模块", dataGridViewModuleUser, btnModuleUp, btnModuleDown,
                toolStripButtonModuleUserAdd, toolStripButtonModuleUserDelete, toolStripButtonModuleUserModify, toolStripButtonModuleUserSave), 0, 1);
            rights.Controls.Add(Section("模块策略", dataGridViewModuleStrategy, btnUpModuleStrategy, btnDownModuleStrategy,
                toolStripButtonAddModuleStrategy, toolStripButtonDeleteModuleStrategy, toolStripButtonModifyModuleStrategy, toolStripButtonSaveModuleStrategy,
                toolStripButtonBroadcastSSList), 0, 2);
            this.ModuletabPage.Controls.Add(rights);
            this.ModuletabPage.Controls.Add(treeViewUserModule);

            // 解决方案
            this.StandardManagerIDColumn = Col(new DataGridViewTextBoxColumn(), "StandardManagerIDColumn", "子管理员", "ManagerID");
            this.dataGridViewSolution = NewGrid("dataGridViewSolution",
                Col(new DataGridViewTextBoxColumn(), "StandardSolutionIDColumn", "解决方案ID", "SolutionID"),
                Col(new DataGridViewTextBoxColumn(), "StandardDisplayNameColumn", "解决方案", "DisplayName"),
                Col(new DataGridViewTextBoxColumn(), "standardIconURLColumn", "图标地址", "IconURL"),
                Col(new DataGridViewTextBoxColumn(), "standardSolutionColumn", "描述", "Description"),
                Col(new DataGridViewDisableButtonColumn { Text = "上传模板", UseColumnTextForButtonValue = true }, "StandardUploadTemplateFileColumn", "模板", null),
                StandardManagerIDColumn);
            this.dataGridViewSolution.CellMouseClick += dataGridViewSolution_CellMouseClick;
            this.dataGridViewSolution.CellMouseDown += dataGridViewSolution_CellMouseDown;
            this.dataGridViewSolution.CellMouseUp += dataGridViewSolution_CellMouseUp;
            this.dataGridViewSolution.SelectionChanged += dataGridViewSolution_SelectionChanged;
            this.dataGridViewSolution.CellFormatting += dataGridViewSolution_CellFormatting;
            this.dataGridViewSolution.CellDoubleClick += dataGridViewSolution_CellDoubleClick;
            this.toolStripButtonAddSolution = NewToolButton("添加", toolStripButtonAddSolution_Click);
            this.toolStripButtonDeleteSolution = NewToolButton("删除", toolStripButtonDeleteSolution_Click);
            this.toolStripButtonModifySolution = NewToolButton("修改", toolStripButtonModifySolution_Click);
            this.standardSolutionTabPage.Controls.Add(dataGridViewSolution);
            this.standardSolutionTabPage.Controls.Add(NewToolStrip(toolStripButtonAddSolution, toolStripButtonDeleteSolution, toolStripButtonModifySolution));
            this.ModifySolutionToolStripMenuItem = new ToolStripMenuItem("修改", null, ModifySolutionToolStripMenuItem_Click);
            this.DeleteSolutionToolStripMenuItem = new ToolStripMenuItem("删除", null, DeleteSolutionToolStripMenuItem_Click);
            this.contextMenuStripSolution = new ContextMenuStrip(components);
            this.contextMenuStripSolution.Items.AddRange(new ToolStripItem[] { ModifySolutionToolStripMenuItem, DeleteSolutionToolStripMenuItem });

            // 模块
            this.dataGridViewModule = NewGrid("dataGridViewModule",
                Col(new DataGridViewTextBoxColumn(), "StandardModuleIDColumn", "模块ID", "ModuleID"),
                Col(new DataGridViewTextBoxColumn(), "StandardModuleDisplayNameColumn", "模块", "DisplayName"),
                Col(new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom, Width = 210 }, "StandardIconColumn", "图标", "Icons"),
                Col(new DataGridViewTextBoxColumn(), "StandardModuleIconURLColumn", "图标地址", "IconURL"),
                Col(new DataGridViewTextBoxColumn(), "StandardModuleDescriptionColumn", "描述", "Description"),
                Col(new DataGridViewTextBoxColumn(), "StandardCreateUserIDColumn", "创建人", "CreateUserID"),
                Col(new DataGridViewTextBoxColumn(), "StandardLogicModuleIDColumn", "逻辑模块ID", "LogicModuleID"));
            this.dataGridViewModule.RowTemplate.Height = 98;
            this.dataGridViewModule.CellMouseUp += dataGridViewModule_CellMouseUp;
            this.dataGridViewModule.CellMouseDown += dataGridViewModule_CellMouseDown;
            this.dataGridViewModule.SelectionChanged += dataGridViewModule_SelectionChanged;
            this.dataGridViewModule.CellFormatting += dataGridViewModule_CellFormatting;
            this.dataGridViewModule.CellDoubleClick += dataGridViewModule_CellDoubleClick;
            this.toolStripButtonAddStandardModule = NewToolButton("添加", toolStripButtonAddStandardModule_Click);
            this.toolStripButtonDeleteStandardModule = NewToolButton("删除", toolStripButtonDeleteStandardModule_Click);
            this.toolStripButton1ModifyStandardModule = NewToolButton("修改", toolStripButton1ModifyStandardModule_Click);
            this.standardModuleTabPage.Controls.Add(dataGridViewModule);
            this.standardModuleTabPage.Controls.Add(NewToolStrip(toolStripButtonAddStandardModule, toolStripButtonDeleteStandardModule, toolStripButton1ModifyStandardModule));
            this.ModifyModuleToolStripMenuItem = new ToolStripMenuItem("修改", null, ModifyModuleToolStripMenuItem_Click);
            this.DeleteModuleToolStripMenuItem = new ToolStripMenuItem("删除", null, DeleteModuleToolStripMenuItem_Click);
            this.contextMenuStripModule = new ContextMenuStrip(components);
            this.contextMenuStripModule.Items.AddRange(new ToolStripItem[] { ModifyModuleToolStripMenuItem, DeleteModuleToolStripMenuItem });

            this.ClientSize = new Size(900, 600);
            this.Controls.Add(tabControl1);
            this.Text = "维护";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Load += MaintenanceDialog_Load;
            this.FormClosed += MaintenanceDialog_FormClosed;
        }

        private static DataGridViewColumn Col(DataGridViewColumn column, string name, string header, string dataPropertyName)
        {
            column.Name = name;
            column.HeaderText = header;
            column.DataPropertyName = dataPropertyName;
            return column;
        }

        private static DataGridView NewGrid(string name, params DataGridViewColumn[] columns)
        {
            DataGridView grid = new DataGridView
            {
                Name = name, Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                ReadOnly = true, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, BackgroundColor = SystemColors.Window
            };
            grid.Columns.AddRange(columns);
            return grid;
        }

        private static Button NewButton(string text, System.EventHandler click)
        {
            Button button = new Button { Text = text, Size = new Size(75, 23) };
            button.Click += click;
            return button;
        }

        private static ToolStripButton NewToolButton(string text, System.EventHandler click)
        {
            return new ToolStripButton(text, null, click) { DisplayStyle = ToolStripItemDisplayStyle.Text };
        }

        /// <summary>
        /// A tool bar of the items, added to its Items: Mono's ToolStrip(items) constructor gives them no owner, and the strip paints none.
        /// </summary>
        private static ToolStrip NewToolStrip(params ToolStripItem[] items)
        {
            ToolStrip strip = new ToolStrip();
            strip.Items.AddRange(items);
            return strip;
        }

        private static Control ButtonBar(params Button[] buttons)
        {
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            for (int i = buttons.Length - 1; i >= 0; i--) bar.Controls.Add(buttons[i]);
            return bar;
        }

        /// <summary>
        /// A titled box: tool bar on top, the grid, and the up/down buttons on its right.
        /// </summary>
        private static Control Section(string title, DataGridView grid, Button up, Button down, params ToolStripItem[] tools)
        {
            GroupBox box = new GroupBox { Text = title, Dock = DockStyle.Fill };
            FlowLayoutPanel side = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 85, FlowDirection = FlowDirection.TopDown };
            side.Controls.Add(up);
            side.Controls.Add(down);
            box.Controls.Add(grid);
            box.Controls.Add(side);
            ToolStrip strip = NewToolStrip(tools);
            strip.GripStyle = ToolStripGripStyle.Hidden;
            box.Controls.Add(strip);
            return box;
        }

        private TabControl tabControl1;
        private TabPage roleTabPage;
        private TabPage userTabPage;
        private TabPage ModuletabPage;
        private TabPage standardSolutionTabPage;
        private TabPage standardModuleTabPage;
        private DataGridView roleGrid;
        private DataGridView roleGridRelation;
        private DataGridView dtsUserGrid;
        private DataGridView dataGridViewSolutionUser;
        private DataGridView dataGridViewModuleUser;
        private DataGridView dataGridViewModuleStrategy;
        private DataGridView dataGridViewSolution;
        private DataGridView dataGridViewModule;
        private DataGridViewColumn StandardManagerIDColumn;
        private DataGridViewColumn SolutionManagerIDColumn;
        private TreeView treeViewUserModule;
        private Button btnRefresh;
        private Button btnAddRole;
        private Button btnModifyRole;
        private Button btnDeleteRole;
        private Button btnRefreshRelation;
        private Button btnAddUser;
        private Button btnModifyUser;
        private Button btnDeleteUser;
        private Button buttonSolutionUp;
        private Button buttonSolutionDown;
        private Button btnModuleUp;
        private Button btnModuleDown;
        private Button btnUpModuleStrategy;
        private Button btnDownModuleStrategy;
        private ToolStripButton toolStripButtonSolutionUserAdd;
        private ToolStripButton toolStripButtonSolutionUserDelete;
        private ToolStripButton toolStripButtonSolutionUserModify;
        private ToolStripButton toolStripButtonSolutionUserSave;
        private ToolStripButton toolStripButtonModuleUserAdd;
        private ToolStripButton toolStripButtonModuleUserDelete;
        private ToolStripButton toolStripButtonModuleUserModify;
        private ToolStripButton toolStripButtonModuleUserSave;
        private ToolStripButton toolStripButtonAddModuleStrategy;
        private ToolStripButton toolStripButtonDeleteModuleStrategy;
        private ToolStripButton toolStripButtonModifyModuleStrategy;
        private ToolStripButton toolStripButtonSaveModuleStrategy;
        private ToolStripButton toolStripButtonBroadcastSSList;
        private ToolStripButton toolStripButtonAddSolution;
        private ToolStripButton toolStripButtonDeleteSolution;
        private ToolStripButton toolStripButtonModifySolution;
        private ToolStripButton toolStripButtonAddStandardModule;
        private ToolStripButton toolStripButtonDeleteStandardModule;
        private ToolStripButton toolStripButton1ModifyStandardModule;
        private ContextMenuStrip contextMenuStripRole;
        private ContextMenuStrip contextMenuStripUser;
        private ContextMenuStrip contextMenuStripSolution;
        private ContextMenuStrip contextMenuStripModule;
        private ToolStripMenuItem ModifyToolStripMenuItem;
        private ToolStripMenuItem DeleteToolStripMenuItem;
        private ToolStripMenuItem ModifyUserToolStripMenuItem;
        private ToolStripMenuItem DeleteUserToolStripMenuItem;
        private ToolStripMenuItem ModifySolutionToolStripMenuItem;
        private ToolStripMenuItem DeleteSolutionToolStripMenuItem;
        private ToolStripMenuItem ModifyModuleToolStripMenuItem;
        private ToolStripMenuItem DeleteModuleToolStripMenuItem;
    }
}
