/*
 * Provides a modal editor for a table or matrix of values held in a DataGridView. The grid can be
 * typed into, filled from K-line or fundamental data requests or a file import, exported, and
 * aligned by trading day, and the result is handed back to the caller as a DataTable through the
 * InputEnter event. Incoming data flows through FillLuaDataGridView, dialogs_Complete or
 * MergeTable into grid columns created by AddColumn, and GetDataTable reads the grid back out by
 * header text. Three maps share the column bookkeeping and must stay in step with the grid through
 * column deletes, header edits and alignment. Closing the form clears these maps and disposes the
 * dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using log4net;

using DFIXWizard_CLI;
using DesignView.Dialogs;
using StrategyStudio.Common;

namespace StrategyStudio.LuaMaker.EditorControls.Internal
{
    /// <summary>
    /// The caller supplies the starting DataTable and a FuncExecutionControl, and gets results only
    /// through the InputEnter and DataClear events. Cell values live only in luaDataGrid; the maps
    /// declared further down hold names and trading days, not data.
    /// </summary>
    public class LuaTableInputDialogs : NewBaseDialog
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Owns the context menu and the column header editor, because both are constructed with
        /// this container in InitializeComponent, so Dispose releases them with it.
        /// </summary>
        private IContainer components = null;

        #region class designer
        private GroupBox groupBox1;
        /// <summary>
        /// Holds every cell value the dialog works on. Columns are identified by their Name
        /// ("Column_&lt;n&gt;"), while HeaderText carries the user-facing name that GetDataTable
        /// and the maps use as keys.
        /// </summary>
        private DataGridView luaDataGrid;
        private Button addRowButton;
        private Button deleteRowsButton;
        private Button addColumnButton;
        private Button deleteColumnsButton;
        private Button exportButton;
        private Button getKLineButton;
        private Button importButton;
        private Button getFundamentalButton;
        private Button enter;
        private Button canel;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem getKLine;
        private ToolStripMenuItem getFundamental;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem importData;
        private ToolStripMenuItem exportData;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem addOneRow;
        private ToolStripMenuItem deleteChooseRow;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem addOneColumn;
        private ToolStripMenuItem deleteChooseColumn;
        private Button alignmentButton;
        /// <summary>
        /// Hidden by the designer and made visible by the constructor only for tables. Its Checked
        /// state is passed unchanged into the InputEnter event arguments.
        /// </summary>
        private CheckBox chkTableColName;
        private CheckBox chkIsNumber;
        /// <summary>
        /// Lets the user rename a column header in place. Its EndingEdit handler rekeys columnNames
        /// and tradingDays so they follow the new header text.
        /// </summary>
        private DataGridViewColumnHeaderEditor dataGridViewColumnHeaderEditor1;
        private Button btnDataClear;
        #endregion

        /// <summary>
        /// Disposes the designer container only when called with disposing true. FormClosing also
        /// calls this.Dispose, so this method runs while the dialog is still closing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkIsNumber = new System.Windows.Forms.CheckBox();
            this.chkTableColName = new System.Windows.Forms.CheckBox();
            this.alignmentButton = new System.Windows.Forms.Button();
            this.getFundamentalButton = new System.Windows.Forms.Button();
            this.exportButton = new System.Windows.Forms.Button();
            this.getKLineButton = new System.Windows.Forms.Button();
            this.importButton = new System.Windows.Forms.Button();
            this.deleteColumnsButton = new System.Windows.Forms.Button();
            this.addColumnButton = new System.Windows.Forms.Button();
            this.deleteRowsButton = new System.Windows.Forms.Button();
            this.addRowButton = new System.Windows.Forms.Button();
            this.luaDataGrid = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.getKLine = new System.Windows.Forms.ToolStripMenuItem();
            this.getFundamental = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.importData = new System.Windows.Forms.ToolStripMenuItem();
            this.exportData = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.addOneRow = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteChooseRow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.addOneColumn = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteChooseColumn = new System.Windows.Forms.ToolStripMenuItem();
            this.enter = new System.Windows.Forms.Button();
            this.canel = new System.Windows.Forms.Button();
            this.dataGridViewColumnHeaderEditor1 = new DataGridViewColumnHeaderEditor(this.components);
            this.btnDataClear = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luaDataGrid)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewColumnHeaderEditor1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnDataClear);
            this.groupBox1.Controls.Add(this.chkIsNumber);
            this.groupBox1.Controls.Add(this.chkTableColName);
            this.groupBox1.Controls.Add(this.alignmentButton);
            this.groupBox1.Controls.Add(this.getFundamentalButton);
            this.groupBox1.Controls.Add(this.exportButton);
            this.groupBox1.Controls.Add(this.getKLineButton);
            this.groupBox1.Controls.Add(this.importButton);
            this.groupBox1.Controls.Add(this.deleteColumnsButton);
            this.groupBox1.Controls.Add(this.addColumnButton);
            this.groupBox1.Controls.Add(this.deleteRowsButton);
            this.groupBox1.Controls.Add(this.addRowButton);
            this.groupBox1.Location = new System.Drawing.Point(12, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(605, 79);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "操作";
            // 
            // chkIsNumber
            // 
            this.chkIsNumber.AutoSize = true;
            this.chkIsNumber.Location = new System.Drawing.Point(380, 53);
            this.chkIsNumber.Name = "chkIsNumber";
            this.chkIsNumber.Size = new System.Drawing.Size(84, 16);
            this.chkIsNumber.TabIndex = 12;
            this.chkIsNumber.Text = "是否是数值";
            this.chkIsNumber.UseVisualStyleBackColor = true;
            this.chkIsNumber.Visible = false;
            // 
            // chkTableColName
            // 
            this.chkTableColName.AutoSize = true;
            this.chkTableColName.Location = new System.Drawing.Point(380, 24);
            this.chkTableColName.Name = "chkTableColName";
            this.chkTableColName.Size = new System.Drawing.Size(96, 16);
            this.chkTableColName.TabIndex = 11;
            this.chkTableColName.Text = "结果包含列名";
            this.chkTableColName.UseVisualStyleBackColor = true;
            this.chkTableColName.Visible = false;
            // 
            // alignmentButton
            // 
            this.alignmentButton.Location = new System.Drawing.Point(498, 49);
            this.alignmentButton.Name = "alignmentButton";
            this.alignmentButton.Size = new System.Drawing.Size(101, 23);
            this.alignmentButton.TabIndex = 10;
            this.alignmentButton.Text = "根据交易日对齐";
            this.alignmentButton.UseVisualStyleBackColor = true;
            this.alignmentButton.Click += new System.EventHandler(this.alignmentButton_Click);
            // 
            // getFundamentalButton
            // 
            this.getFundamentalButton.Location = new System.Drawing.Point(87, 20);
            this.getFundamentalButton.Name = "getFundamentalButton";
            this.getFundamentalButton.Size = new System.Drawing.Size(75, 23);
            this.getFundamentalButton.TabIndex = 9;
            this.getFundamentalButton.Text = "获取基本面";
            this.getFundamentalButton.UseVisualStyleBackColor = true;
            this.getFundamentalButton.Click += new System.EventHandler(this.getFundamentalButton_Click);
            // 
            // exportButton
            // 
            this.exportButton.Location = new System.Drawing.Point(249, 20);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(75, 23);
            this.exportButton.TabIndex = 8;
            this.exportButton.Text = "导出数据";
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // getKLineButton
            // 
            this.getKLineButton.Location = new System.Drawing.Point(6, 20);
            this.getKLineButton.Name = "getKLineButton";
            this.getKLineButton.Size = new System.Drawing.Size(75, 23);
            this.getKLineButton.TabIndex = 7;
            this.getKLineButton.Text = "获取K线";
            this.getKLineButton.UseVisualStyleBackColor = true;
            this.getKLineButton.Click += new System.EventHandler(this.getKLineButton_Click);
            // 
            // importButton
            // 
            this.importButton.Location = new System.Drawing.Point(168, 20);
            this.importButton.Name = "importButton";
            this.importButton.Size = new System.Drawing.Size(75, 23);
            this.importButton.TabIndex = 6;
            this.importButton.Text = "导入数据";
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Click += new System.EventHandler(this.importButton_Click);
            // 
            // deleteColumnsButton
            // 
            this.deleteColumnsButton.Location = new System.Drawing.Point(249, 49);
            this.deleteColumnsButton.Name = "deleteColumnsButton";
            this.deleteColumnsButton.Size = new System.Drawing.Size(75, 23);
            this.deleteColumnsButton.TabIndex = 5;
            this.deleteColumnsButton.Text = "删除选中列";
            this.deleteColumnsButton.UseVisualStyleBackColor = true;
            this.deleteColumnsButton.Click += new System.EventHandler(this.deleteColumnsButton_Click);
            // 
            // addColumnButton
            // 
            this.addColumnButton.Location = new System.Drawing.Point(168, 49);
            this.addColumnButton.Name = "addColumnButton";
            this.addColumnButton.Size = new System.Drawing.Size(75, 23);
            this.addColumnButton.TabIndex = 4;
            this.addColumnButton.Text = "添加一列";
            this.addColumnButton.UseVisualStyleBackColor = true;
            this.addColumnButton.Click += new System.EventHandler(this.addColumnButton_Click);
            // 
            // deleteRowsButton
            // 
            this.deleteRowsButton.Location = new System.Drawing.Point(87, 49);
            this.deleteRowsButton.Name = "deleteRowsButton";
            this.deleteRowsButton.Size = new System.Drawing.Size(75, 23);
            this.deleteRowsButton.TabIndex = 3;
            this.deleteRowsButton.Text = "删除选中行";
            this.deleteRowsButton.UseVisualStyleBackColor = true;
            this.deleteRowsButton.Click += new System.EventHandler(this.deleteRowsButton_Click);
            // 
            // addRowButton
            // 
            this.addRowButton.Location = new System.Drawing.Point(6, 49);
            this.addRowButton.Name = "addRowButton";
            this.addRowButton.Size = new System.Drawing.Size(75, 23);
            this.addRowButton.TabIndex = 2;
            this.addRowButton.Text = "添加一行";
            this.addRowButton.UseVisualStyleBackColor = true;
            this.addRowButton.Click += new System.EventHandler(this.addRowButton_Click);
            // 
            // luaDataGrid
            // 
            this.luaDataGrid.AllowUserToAddRows = false;
            this.luaDataGrid.AllowUserToDeleteRows = false;
            this.luaDataGrid.AllowUserToResizeRows = false;
            this.luaDataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.luaDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.luaDataGrid.Location = new System.Drawing.Point(12, 90);
            this.luaDataGrid.Name = "luaDataGrid";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.luaDataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.luaDataGrid.RowTemplate.Height = 21;
            this.luaDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.ColumnHeaderSelect;
            this.luaDataGrid.Size = new System.Drawing.Size(605, 297);
            this.luaDataGrid.TabIndex = 1;
            this.luaDataGrid.CellMouseClick += new DataGridViewCellMouseEventHandler(this.luaDataGrid_CellMouseClick);
            this.luaDataGrid.MouseClick += new MouseEventHandler(this.luaDataGrid_MouseClick);
            this.luaDataGrid.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.luaDataGrid_RowPostPaint);
            this.luaDataGrid.CellClick += new DataGridViewCellEventHandler(this.luaDataGrid_CellClick);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.getKLine,
            this.getFundamental,
            this.toolStripSeparator1,
            this.importData,
            this.exportData,
            this.toolStripSeparator2,
            this.addOneRow,
            this.deleteChooseRow,
            this.toolStripSeparator3,
            this.addOneColumn,
            this.deleteChooseColumn});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(161, 198);
            // 
            // getKLine
            // 
            this.getKLine.Name = "getKLine";
            this.getKLine.Size = new System.Drawing.Size(160, 22);
            this.getKLine.Text = "获取K线数据";
            this.getKLine.Click += new System.EventHandler(this.getKLine_Click);
            // 
            // getFundamental
            // 
            this.getFundamental.Name = "getFundamental";
            this.getFundamental.Size = new System.Drawing.Size(160, 22);
            this.getFundamental.Text = "获取基本面数据";
            this.getFundamental.Click += new System.EventHandler(this.getFundamental_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(157, 6);
            // 
            // importData
            // 
            this.importData.Name = "importData";
            this.importData.Size = new System.Drawing.Size(160, 22);
            this.importData.Text = "导入数据";
            this.importData.Click += new System.EventHandler(this.importData_Click);
            // 
            // exportData
            // 
            this.exportData.Name = "exportData";
            this.exportData.Size = new System.Drawing.Size(160, 22);
            this.exportData.Text = "导出数据";
            this.exportData.Click += new System.EventHandler(this.exportData_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(157, 6);
            // 
            // addOneRow
            // 
            this.addOneRow.Name = "addOneRow";
            this.addOneRow.Size = new System.Drawing.Size(160, 22);
            this.addOneRow.Text = "添加一行";
            this.addOneRow.Click += new System.EventHandler(this.addOneRow_Click);
            // 
            // deleteChooseRow
            // 
            this.deleteChooseRow.Name = "deleteChooseRow";
            this.deleteChooseRow.Size = new System.Drawing.Size(160, 22);
            this.deleteChooseRow.Text = "移除选中行";
            this.deleteChooseRow.Click += new System.EventHandler(this.deleteChooseRow_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(157, 6);
            // 
            // addOneColumn
            // 
            this.addOneColumn.Name = "addOneColumn";
            this.addOneColumn.Size = new System.Drawing.Size(160, 22);
            this.addOneColumn.Text = "添加一列";
            this.addOneColumn.Click += new System.EventHandler(this.addOneColumn_Click);
            // 
            // deleteChooseColumn
            // 
            this.deleteChooseColumn.Name = "deleteChooseColumn";
            this.deleteChooseColumn.Size = new System.Drawing.Size(160, 22);
            this.deleteChooseColumn.Text = "删除选中列";
            this.deleteChooseColumn.Click += new System.EventHandler(this.deleteChooseColumn_Click);
            // 
            // enter
            // 
            this.enter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.enter.Location = new System.Drawing.Point(445, 393);
            this.enter.Name = "enter";
            this.enter.Size = new System.Drawing.Size(75, 23);
            this.enter.TabIndex = 2;
            this.enter.Text = "确定";
            this.enter.UseVisualStyleBackColor = true;
            this.enter.Click += new System.EventHandler(this.enter_Click);
            // 
            // canel
            // 
            this.canel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.canel.Location = new System.Drawing.Point(542, 393);
            this.canel.Name = "canel";
            this.canel.Size = new System.Drawing.Size(75, 23);
            this.canel.TabIndex = 3;
            this.canel.Text = "取消";
            this.canel.UseVisualStyleBackColor = true;
            this.canel.Click += new System.EventHandler(this.canel_Click);
            // 
            // dataGridViewColumnHeaderEditor1
            // 
            this.dataGridViewColumnHeaderEditor1.TargetControl = this.luaDataGrid;
            this.dataGridViewColumnHeaderEditor1.EndingEdit += new ColumnHeaderEditEventHandler(this.dataGridViewColumnHeaderEditor1_EndingEdit);
            // 
            // btnDataClear
            // 
            this.btnDataClear.Location = new System.Drawing.Point(498, 20);
            this.btnDataClear.Name = "btnDataClear";
            this.btnDataClear.Size = new System.Drawing.Size(101, 23);
            this.btnDataClear.TabIndex = 13;
            this.btnDataClear.Text = "清空";
            this.btnDataClear.UseVisualStyleBackColor = true;
            this.btnDataClear.Click += new System.EventHandler(this.btnDataClear_Click);
            // 
            // LuaTableInputDialogs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(629, 428);
            this.Controls.Add(this.luaDataGrid);
            this.Controls.Add(this.canel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.enter);
            this.KeyPreview = true;
            this.Name = "LuaTableInputDialogs";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LuaTableInputDialogs_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LuaTableInputDialogs_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luaDataGrid)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewColumnHeaderEditor1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// 数据列相应的交易日
        /// key=dataColumnName + ":time"
        /// value=tradingDays
        /// </summary>
        private readonly IDictionary<string, IList<string>> tradingDays = new Dictionary<string, IList<string>>();
        /// <summary>
        /// 数据列列名key=columName value=column.Name
        /// </summary>
        private readonly Dictionary<string, string> columnNames = new Dictionary<string, string>();
        /// <summary>
        /// 用户自己手工输入的数据列; alignment adds the other columns that have no trading days
        /// </summary>
        private readonly IList<string> userColumns = new List<string>();
        /// <summary>
        /// Used only to construct GetKLineDialogs, which receives both this dialog and this
        /// control.
        /// </summary>
        private readonly FuncExecutionControl parentForm;
        /// <summary>
        /// Set once in the constructor to "table" or "matrix" and passed to InputEnter subscribers
        /// so they know how to read the DataTable.
        /// </summary>
        private string dataType;//用于标识data是表还是矩阵

        /// <summary>
        /// 以Table打开
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="parent"></param>
        public LuaTableInputDialogs(DataTable dt, FuncExecutionControl parent) : this(dt, parent, false)
        {
        }

        /// <summary>
        /// 根据isMatrix是否需要显示是否获取表头属性
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="parent"></param>
        /// <param name="isMatrix"></param>
        public LuaTableInputDialogs(DataTable dt, FuncExecutionControl parent, bool isMatrix)
        {
            // Stored before InitializeComponent so the reference is in place before any handler
            // wired by the designer can run.
            this.parentForm = parent;
            InitializeComponent();
            // Must follow InitializeComponent because LoadDataTable reads and rebuilds luaDataGrid
            // and sets the window title.
            LoadDataTable(dt, isMatrix);
            // The column-name and is-number options apply only to tables; dataType tells the
            // receiver whether it got a table or a matrix.
            if (!isMatrix)
            { 
                chkTableColName.Visible = true;
                chkIsNumber.Visible = true;
                dataType = "table";
            }
            else
            {
                chkTableColName.Visible = false;
                chkIsNumber.Visible = false;
                dataType = "matrix";
            }

            // The tooltips only advertise the F1–F4 shortcuts; the keys themselves are handled in
            // LuaTableInputDialogs_KeyDown.
            System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
            toolTip.SetToolTip(this.addRowButton, "F1");
            toolTip.SetToolTip(this.deleteRowsButton, "F2");
            toolTip.SetToolTip(this.addColumnButton, "F3");
            toolTip.SetToolTip(this.deleteColumnsButton, "F4");

            // The row header width is fixed at 20 pixels for the numbers drawn in RowPostPaint.
            this.luaDataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.luaDataGrid.RowHeadersWidth = 20;
        }

        /// <summary>
        /// Backing delegate for InputEnter. enter_Click tests it for null to decide whether the
        /// grid is read at all.
        /// </summary>
        private LuaTableInputEnterHandler inputEnterHandler;
        /// <summary>
        /// Raised by enter_Click with the grid contents, both checkbox states and dataType, just
        /// before the dialog closes.
        /// </summary>
        public event LuaTableInputEnterHandler InputEnter
        {
            add { inputEnterHandler += value; }
            remove { inputEnterHandler -= value; }
        }

        /// <summary>
        /// Backing delegate for DataClear, invoked by btnDataClear_Click only when at least one
        /// handler is attached.
        /// </summary>
        private EventHandler dataClearHandler;
        /// <summary>
        /// Raised when the clear button is pressed, before DeleteAllColumns empties the grid and
        /// the maps.
        /// </summary>
        public event EventHandler DataClear
        {
            add { dataClearHandler += value; }
            remove { dataClearHandler -= value; }
        }

        /// <summary>
        /// Sets the title for the chosen mode and, for a non-null table, replaces the grid contents
        /// with a copy of it. It does not fill columnNames or tradingDays. Example: a table with
        /// columns "A" and "B" and two rows gives grid columns Named Column_0 and Column_1, headed
        /// A and B, with two rows.
        /// </summary>
        private void LoadDataTable(DataTable dt, bool isMatrix)
        {
            if (isMatrix)
            {
                // Key filtering is set up only for matrices, so only matrix cells are limited to
                // numeric input.
                this.luaDataGrid.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(luaDataGrid_EditingControlShowing);
                this.Text = "矩阵输入对话框";
            }
            else
            {
                this.Text = "表输入对话框";
            }
            // A null table leaves the grid as the designer built it, with no columns and no rows.
            if (dt != null)
            {
                // Removes existing columns from the end so each index stays valid while the
                // collection shrinks.
                for (int i = luaDataGrid.Columns.Count - 1; i >= 0; i--)
                {
                    luaDataGrid.Columns.RemoveAt(i);
                }
                luaDataGrid.Rows.Clear();
                // Sort mode is Programmatic and selection is CellSelect; ColumnHeaderSelect would
                // not allow columns with automatic sort mode.
                luaDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Column Names follow "Column_<i>" so AddColumn can continue the numbering.
                    // The header shows the source column name.
                    luaDataGrid.Columns[luaDataGrid.Columns.Add("Column_" + i.ToString(), dt.Columns[i].ColumnName)].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
                }
                // Each row is created empty and then filled by position, so source column j lands
                // in grid column j.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    luaDataGrid.Rows.Add();
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        luaDataGrid[j, i].Value = dt.Rows[i][j];
                    }
                }
                // Sizes the columns to fit the loaded headers and values.
                luaDataGrid.AutoResizeColumns();
            }
        }
        /// <summary>
        /// Copies the grid into a new DataTable whose column names come from header text. Every
        /// column is a string column and values are copied by position.
        /// </summary>
        private DataTable GetDataTable()
        {
            DataTable dt = new DataTable();
            for (int i = 0; i < luaDataGrid.Columns.Count; i++)
            {
                // Columns.Add(string) creates columns of type string, so GetDataTable returns text
                // columns whatever the cell values were.
                dt.Columns.Add(luaDataGrid.Columns[i].HeaderText);
            }
            for (int i = 0; i < luaDataGrid.Rows.Count; i++)
            {
                DataRow dr = dt.NewRow();
                for (int j = 0; j < luaDataGrid.Columns.Count; j++)
                {
                    // Fills cells by header text. Two columns with the same header would make the
                    // Columns.Add above throw DuplicateNameException.
                    dr[luaDataGrid.Columns[j].HeaderText] = luaDataGrid[j, i].Value;
                }
                // Rows are added in grid order, so row i of the result matches grid row i.
                dt.Rows.Add(dr);
            }
            return dt;
        }

        #region 添加/删除行列方法

        /// <summary>
        /// Rows can only be added once at least one column exists.
        /// </summary>
        private void AddRow()
        {
            if (luaDataGrid.Columns.Count > 0)
            {
                // Adds one empty row; its cells have null Values until edited.
                luaDataGrid.Rows.Add();
            }
        }

        /// <summary>
        /// Removes only rows listed in SelectedRows. In CellSelect mode no whole rows are selected,
        /// so nothing is removed; the click handlers switch to a row selection mode when a row
        /// header or the corner is clicked.
        /// </summary>
        private void DeleteRow()
        {
            // Goes backwards so removing a row doesn't shift the indexes still to be read.
            for (int i = luaDataGrid.SelectedRows.Count - 1; i >= 0; i--)
            {
                // Removes by the row's current Index, which stays correct because later indexes
                // are handled first.
                luaDataGrid.Rows.RemoveAt(luaDataGrid.SelectedRows[i].Index);
            }
        }

        /// <summary>
        /// Appends one column whose Name continues the numeric suffix of the last column. Numbering
        /// follows the last column, not the highest number: deleting Column_2 from
        /// Column_0..Column_2 makes the next new column Column_2 again.
        /// </summary>
        private void AddColumn()
        {
            int index;
            if (luaDataGrid.Columns.Count > 0)
            {
                // Builds the next column Name from the numeric suffix after the last '_' in the
                // last column's Name. Example: "Column_7" gives 8. Names must keep the
                // "Column_<n>" form or Convert.ToInt32 throws.
                int flagIndex = luaDataGrid.Columns[luaDataGrid.Columns.Count - 1].Name.LastIndexOf('_') + 1;
                index = Convert.ToInt32(luaDataGrid.Columns[luaDataGrid.Columns.Count - 1].Name.Substring(flagIndex)) + 1;
            }
            else
            {
                // An empty grid starts numbering at Column_0.
                index = 0;
            }
            // CellSelect is set first; adding a column with automatic sort mode can fail while the
            // grid is in a column-selection mode.
            this.luaDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // New columns start with header text equal to their index. Callers that track the
            // column overwrite the header afterwards.
            this.luaDataGrid.Columns[this.luaDataGrid.Columns.Add("Column_" + index.ToString(), index.ToString())].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
        }

        /// <summary>
        /// Removes the selected columns together with their columnNames and tradingDays entries,
        /// both found by header text. It does not touch userColumns; each caller prunes that list
        /// afterwards by checking which Names are left.
        /// </summary>
        private void DeleteColumn()
        {
            // Goes backwards because each removal shrinks SelectedColumns.
            for (int i = luaDataGrid.SelectedColumns.Count - 1; i >= 0; i--)
            {
                //【备注】因为我任意删除数据列，所以需要控制columnNames列表始终有和数据列相对应
                if (columnNames.ContainsKey(luaDataGrid.SelectedColumns[i].HeaderText))
                {
                    columnNames.Remove(luaDataGrid.SelectedColumns[i].HeaderText);
                }
                if (tradingDays.ContainsKey(luaDataGrid.SelectedColumns[i].HeaderText + ":time"))
                {
                    tradingDays.Remove(luaDataGrid.SelectedColumns[i].HeaderText + ":time");
                }
                // Removes by the column's current Index, taken just before removal.
                luaDataGrid.Columns.RemoveAt(luaDataGrid.SelectedColumns[i].Index);
            }
            // Rows with no columns are not allowed, so removing the last column also clears the
            // rows.
            if (luaDataGrid.Columns.Count == 0)
            {
                luaDataGrid.Rows.Clear();
            }
        }

        /// <summary>
        /// Empties the grid completely and drops every map entry tied to the removed columns. Used
        /// by the clear button after DataClear has been raised.
        /// </summary>
        private void DeleteAllColumns()
        {
            for (int i = luaDataGrid.Columns.Count - 1; i >= 0; i--)
            {
                // Unlike DeleteColumn, this also removes each column from userColumns.
                if (userColumns.Contains(luaDataGrid.Columns[i].Name))
                {
                    userColumns.Remove(luaDataGrid.Columns[i].Name);
                }
                if (columnNames.ContainsKey(luaDataGrid.Columns[i].HeaderText))
                {
                    columnNames.Remove(luaDataGrid.Columns[i].HeaderText);
                }
                if (tradingDays.ContainsKey(luaDataGrid.Columns[i].HeaderText + ":time"))
                {
                    tradingDays.Remove(luaDataGrid.Columns[i].HeaderText + ":time");
                }
                // Columns[i].Index equals i here, so this removes the current last column.
                luaDataGrid.Columns.RemoveAt(luaDataGrid.Columns[i].Index);
            }
            if (luaDataGrid.Columns.Count == 0)
            {
                // Once no columns are left, any remaining rows are cleared as well.
                luaDataGrid.Rows.Clear();
            }
        }
        #endregion

        #region 导入导出数据

        /// <summary>
        /// Opens the K-line request dialog modally. Its data reaches the grid only through
        /// dialogs_Complete, which is subscribed before the dialog is shown.
        /// </summary>
        private void GetKLine()
        {
            GetKLineDialogs dialogs = new GetKLineDialogs(this, parentForm);
            dialogs.Complete += new CompleteHandler(dialogs_Complete);
            // Blocks until the child dialog closes.
            dialogs.ShowDialog();
        }

        /// <summary>
        /// Returns quietly if the request string is empty or the script result is null, leaving the
        /// grid unchanged.
        /// </summary>
        private void GetFundamental()
        {
            // The request string comes from the DFIXWizard helper; an empty string means nothing
            // was requested.
            string req = DFIXWizard_CLI_Helper.ReqHisStrFromDFIXWizard();
            if (string.IsNullOrEmpty(req))
            {
                return;
            }
            string result = string.Empty;
            // Sends the request synchronously and receives the raw response through the out
            // parameter.
            DZHDataManager.GetInstance().SyncReqData(req, out result);
            //调用脚本
            MainForms.MainForm.Instance.InitLua();
            // The Lua runtime is initialised before the script function turns the raw response
            // into a Lua table.
            object[] reqresult = MainForms.MainForm.Instance.App.ExecuteFunction("_Sys_my_str2luatable", new object[] { result });
            // The script returns an object array; a null array or a null first element means no
            // table came back.
            if (reqresult == null || reqresult[0] == null)
            {
                return;
            }
            // Converts the Lua value returned by the script into a DataTable.
            DataTable dt = MainForms.MainForm.Instance.App.SendToUIReturnTable("_sysrtn", reqresult[0]);
            // Fundamental data is merged by MergeTable, which adds columns but records nothing in
            // columnNames or tradingDays, so these columns count as user columns during alignment.
            MergeTable(dt);
        }
        /// <summary>
        ///合并数据
        /// </summary>
        private void MergeTable(DataTable dt)
        {
            // Columns before index 3 in the fundamentals result are not merged.
            int beginIndex = 3;
            // The result needs at least four columns, the fourth being the first one merged; a
            // null table is ignored.
            if (dt == null || dt.Columns.Count <= beginIndex)
            {
                return;
            }
            //表是空
            if (luaDataGrid.Columns.Count == 0)
            {
                // On a grid without columns, the first merged column also creates the rows.
                // Example: a result of five columns and ten rows fills column 3 into ten new rows,
                // moves beginIndex to 4, and then adds column 4 because both counts are now ten.
                AddColumn();
                luaDataGrid.Columns[luaDataGrid.Columns.Count - 1].HeaderText = dt.Columns[beginIndex].Caption;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Rows.Add with one value fills the first cell of the new row, which is the
                    // only column at this point.
                    luaDataGrid.Rows.Add(dt.Rows[i][beginIndex]);
                }
                // Skips the column already used to create the rows so the loop below does not add
                // it twice.
                beginIndex++;
            }
            // Later columns are added only if the row counts match exactly; otherwise a message
            // shows the returned count.
            if (luaDataGrid.Rows.Count == dt.Rows.Count)
            {
                // A grid with columns but no rows skips the empty-grid branch above, so unless the
                // result also has no rows it ends at the message below.
                for (int i = beginIndex; i < dt.Columns.Count; i++)
                {
                    AddColumn();
                    luaDataGrid.Columns[luaDataGrid.Columns.Count - 1].HeaderText = dt.Columns[i].Caption;
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        // Fills the column just added, row by row, from the matching result
                        // column.
                        luaDataGrid[luaDataGrid.Columns.Count - 1, j].Value = dt.Rows[j][i];
                    }
                }
            }
            else
            {
                // Nothing is merged when the counts differ; the message reports only the returned
                // row count.
                System.Windows.Forms.MessageBox.Show("行数不一致，返回行数为：" + dt.Rows.Count.ToString() + ".", "提示", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        private void ImportData()
        {
            // A null table or one without columns is ignored by FillLuaDataGridView.
            DataTable dt = DataImport.Instance.Import2DataTable();
            FillLuaDataGridView(dt);
        }

        private void ExportData()
        {
            // Exports a fresh snapshot of the grid, so header text becomes the exported column
            // names.
            DataTable dt = GetDataTable();
            DataExport.Instance.Export2File(dt);
        }

        /// <summary>
        /// Merges an imported table into the grid. Data columns become grid columns recorded in
        /// columnNames, and ":time" columns are stored only as trading-day lists. Example: "Close"
        /// and "Close:time" with three rows go into an empty grid as Column_0 headed Close, with
        /// columnNames["Close"] = "Column_0" and tradingDays["Close:time"] holding the three days.
        /// </summary>
        private void FillLuaDataGridView(DataTable dt)
        {
            if (dt == null || dt.Columns.Count == 0)
            {
                return;
            }
            // A grid with columns but no rows is treated as empty. Its columns and all mappings
            // are cleared before the merge so stale keys don't survive.
            if (luaDataGrid.Rows.Count == 0 && luaDataGrid.Columns.Count > 0)
            {
                for (int i = luaDataGrid.Columns.Count - 1; i >= 0; i--)
                {
                    if (columnNames.ContainsKey(luaDataGrid.Columns[i].HeaderText))
                    {
                        columnNames.Remove(luaDataGrid.Columns[i].HeaderText);
                    }
                    if (tradingDays.ContainsKey(luaDataGrid.Columns[i].HeaderText + ":time"))
                    {
                        tradingDays.Remove(luaDataGrid.Columns[i].HeaderText + ":time");
                    }
                    luaDataGrid.Columns.RemoveAt(luaDataGrid.Columns[i].Index);
                }
                userColumns.Clear();
            }
            // Merges only into an empty grid or one with the same row count. Any other count shows
            // a message and nothing is changed.
            if (luaDataGrid.Rows.Count == 0 || luaDataGrid.Rows.Count == dt.Rows.Count)
            {
                // Source columns are handled in order, so a data column is processed before the
                // ":time" column that follows it.
                for (int col = 0; col < dt.Columns.Count; col++)
                {
                    // A column name already loaded replaces its earlier grid column. columnNames
                    // maps the source name to the grid column Name, and that Name is what gets
                    // removed.
                    if (columnNames.ContainsKey(dt.Columns[col].ColumnName))
                    {
                        // Columns.Remove(string) removes the grid column by its Name, which is why
                        // the map stores Names rather than headers.
                        luaDataGrid.Columns.Remove(columnNames[dt.Columns[col].ColumnName]);
                        columnNames.Remove(dt.Columns[col].ColumnName);
                        // Assumes a data column's ":time" column comes right after it in the
                        // source table. Its stale trading days are dropped so the check below
                        // stores the new ones.
                        if (col + 1 < dt.Columns.Count && dt.Columns[col + 1].ColumnName.EndsWith(":time"))
                        {
                            tradingDays.Remove(dt.Columns[col + 1].ColumnName);//删除它本身的交易日
                        }
                    }
                    // The suffix test decides the column's role; a data column whose name ends in
                    // ":time" would be treated as trading days.
                    if (dt.Columns[col].ColumnName.EndsWith(":time"))
                    {
                        //时间
                        if (!this.tradingDays.ContainsKey(dt.Columns[col].ColumnName))
                        {
                            IList<string> days = new List<string>(dt.Rows.Count);
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                // Days are stored as strings taken from each row of the source
                                // column.
                                days.Add(dt.Rows[i][col].ToString());
                            }
                            this.tradingDays.Add(dt.Columns[col].ColumnName, days);
                        }
                    }
                    else
                    {
                        // The new column gets its Name from AddColumn and its header from the
                        // source name on the next lines.
                        AddColumn();
                        // Records source name → grid column Name. Alignment, header renames and
                        // column deletes all resolve columns through this map.
                        this.columnNames.Add(dt.Columns[col].ColumnName, luaDataGrid.Columns[luaDataGrid.Columns.Count - 1].Name);
                        luaDataGrid.Columns[luaDataGrid.Columns.Count - 1].HeaderText = dt.Columns[col].ColumnName;
                        //可能数据的行数比现有数据多。要考虑这种情况
                        for (int row = 0; row < dt.Rows.Count; row++)
                        {

                            // Incoming data may have more rows than the grid, so rows are added
                            // one by one as needed.
                            if (luaDataGrid.Rows.Count == 0 || row >= luaDataGrid.Rows.Count)
                            {
                                // Adds one row when the incoming table is longer than the grid;
                                // other cells of that row stay null.
                                luaDataGrid.Rows.Add(1);
                            }
                            // Writes into the last column, which is the one just added.
                            luaDataGrid[luaDataGrid.Columns.Count - 1, row].Value = dt.Rows[row][col];
                        }
                    }
                }
                // Resizes once after all columns are merged rather than after each column.
                luaDataGrid.AutoResizeColumns();
            }
            else
            {
                // Shown when a grid that already has rows receives a table with a different row
                // count; the grid stays as it was.
                System.Windows.Forms.MessageBox.Show("行数不一致，返回行数为：" + dt.Rows.Count.ToString() + ".", "提示", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        #region 对话框方法
        private void luaDataGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Builds the result and notifies subscribers, then closes the dialog.
        /// </summary>
        private void enter_Click(object sender, EventArgs e)
        {
            if (inputEnterHandler != null)
            {
                // Pending UI messages, such as a cell edit in progress, are handled before the
                // grid is read.
                System.Windows.Forms.Application.DoEvents();
                // The table is built from header text, so it reflects any renames made with the
                // header editor.
                DataTable dt = GetDataTable();
                // The table is passed on only when someone is subscribed; the dialog closes either
                // way.
                inputEnterHandler.Invoke(this, new LuaTableInputEnterEventArgs(dt, e, chkTableColName.Checked, chkIsNumber.Checked, dataType));
            }
            // Close raises FormClosing, which clears the maps and disposes the dialog after the
            // subscribers have their DataTable.
            this.Close();
        }

        private void canel_Click(object sender, EventArgs e)
        {
            // The closing handler is called directly to clear the mappings and dispose before
            // Close.
            LuaTableInputDialogs_FormClosing(null, null);
            this.Close();
        }

        private void LuaTableInputDialogs_FormClosing(object sender, FormClosingEventArgs e)
        {
            //关闭时释放对象
            this.tradingDays.Clear();
            // The maps are cleared but the grid itself is left to be disposed with the form.
            this.columnNames.Clear();
            this.userColumns.Clear();
            // The dialog disposes itself inside FormClosing. It must not be used after it closes.
            this.Dispose();
        }

        /// <summary>
        /// 添加验证的托管事件
        /// </summary>
        private void luaDataGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // An edit control that is not a TextBox makes tb null, and the next line throws.
            TextBox tb = e.Control as TextBox;
            // Removing the handler before adding it keeps a reused edit control from ending up
            // with duplicate handlers.
            tb.KeyPress -= new KeyPressEventHandler(tb_KeyPress);
            // Adding after removing leaves exactly one tb_KeyPress subscription on the edit
            // control.
            tb.KeyPress += new KeyPressEventHandler(tb_KeyPress);
        }

        /// <summary>
        /// 添加鼠标右键选择数据后弹出菜单栏
        /// </summary>
        private void luaDataGrid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Each click first picks a SelectionMode that suits what was clicked, so the row and
            // column delete actions find their targets in SelectedRows or SelectedColumns.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Row index -1 means a column header and column index -1 means a row header. Both
                // at -1 means the top-left corner, which selects all rows.
                if (e.RowIndex == -1)
                {
                    if (e.ColumnIndex == -1)
                    {
                        // Clicking the top-left corner switches to whole-row selection and selects
                        // every row, so a following row delete removes all rows.
                        this.luaDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                        foreach (DataGridViewRow row in luaDataGrid.Rows)
                        {
                            row.Selected = true;
                        }
                    }
                    else
                    {
                        // ColumnHeaderSelect is accepted because every column added in this class
                        // uses Programmatic sort mode.
                        this.luaDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.ColumnHeaderSelect;
                        // The clicked column is selected without clearing other selected columns.
                        luaDataGrid.Columns[e.ColumnIndex].Selected = true;
                    }
                    return;
                }
                else if (e.ColumnIndex == -1)
                {
                    // Row header clicks switch to row selection so DeleteRow can see the row.
                    this.luaDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.RowHeaderSelect;
                    luaDataGrid.Rows[e.RowIndex].Selected = true;
                    return;
                }
                else
                {
                    // A left click on an ordinary cell returns to cell selection and selects that
                    // cell.
                    this.luaDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
                    luaDataGrid[e.ColumnIndex, e.RowIndex].Selected = true;
                    return;
                }
            }
            // Right clicks only adjust the selection here; the context menu is shown by
            // luaDataGrid_MouseClick.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (e.RowIndex == -1)
                {
                    if (e.ColumnIndex == -1)
                    {
                        // For the corner cell the context menu is hidden and every row is
                        // selected.
                        this.contextMenuStrip.Hide();
                        // Whole-row selection mode lets every row be marked at once.
                        this.luaDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                        foreach (DataGridViewRow row in luaDataGrid.Rows)
                        {
                            row.Selected = true;
                        }
                    }
                    else
                    {
                        // Right-clicking a column header switches selection to that single column.
                        this.luaDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.ColumnHeaderSelect;
                        // Unlike the left click, the right click clears other selected columns
                        // first, leaving only the clicked one.
                        foreach (DataGridViewColumn column in luaDataGrid.SelectedColumns)
                        {
                            column.Selected = false;
                        }
                        luaDataGrid.Columns[e.ColumnIndex].Selected = true;
                        return;
                    }
                }
                else if (e.ColumnIndex == -1)
                {
                    // The right-clicked row becomes the only selected row.
                    this.luaDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.RowHeaderSelect;
                    foreach (DataGridViewRow row in luaDataGrid.SelectedRows)
                    {
                        row.Selected = false;
                    }
                    luaDataGrid.Rows[e.RowIndex].Selected = true;
                    return;
                }
                else
                {
                    //右键单击时  如果已选择返回， 如果在行位置、列位置、当前列行位置返回，都不在的话返回
                    this.luaDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
                    // A right click inside an existing selection keeps that selection so the menu
                    // works on it. Otherwise only the clicked cell is selected.
                    bool isCellSelect = false;
                    // Checks whether the clicked cell is already one of the selected cells.
                    foreach (DataGridViewCell select in luaDataGrid.SelectedCells)
                    {
                        if (select.RowIndex == e.RowIndex && select.ColumnIndex == e.ColumnIndex)
                        {
                            isCellSelect = true;
                            break;
                        }
                    }
                    if (!isCellSelect)
                    {
                        // A clicked cell inside a selected row also counts as part of the
                        // selection.
                        foreach (DataGridViewRow select in luaDataGrid.SelectedRows)
                        {
                            if (select.Index == e.RowIndex)
                            {
                                isCellSelect = true;
                                break;
                            }
                        }
                    }
                    if (!isCellSelect)
                    {
                        // A clicked cell inside a selected column also counts as part of the
                        // selection.
                        foreach (DataGridViewColumn select in luaDataGrid.SelectedColumns)
                        {
                            if (select.Index == e.ColumnIndex)
                            {
                                isCellSelect = true;
                                break;
                            }
                        }
                    }
                    // Leaves the existing selection untouched so the menu acts on all of it.
                    if (isCellSelect)
                    {
                        return;
                    }
                    //否则，单选
                    foreach (DataGridViewRow select in luaDataGrid.SelectedRows)
                    {
                        // Clears selected rows before selected cells so the single clicked cell is
                        // the only selection left.
                        select.Selected = false;
                    }
                    foreach (DataGridViewCell select in luaDataGrid.SelectedCells)
                    {
                        select.Selected = false;
                    }

                    // Selects the clicked cell as the only selection.
                    luaDataGrid[e.ColumnIndex, e.RowIndex].Selected = true;
                }
            }
        }

        /// <summary>
        /// Shows the context menu at the screen cursor position for any right click on the grid.
        /// </summary>
        private void luaDataGrid_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // Control.MousePosition is in screen coordinates, which is what this overload of
                // Show expects.
                contextMenuStrip.Show(System.Windows.Forms.Control.MousePosition);
            }
        }

        /// <summary>
        /// 验证为数字和小数点
        /// </summary>
        private void tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The sender is the grid's edit TextBox that luaDataGrid_EditingControlShowing
            // subscribed to.
            TextBox tb = sender as TextBox;
            // Whatever ValueControl.IsInputNumber rejects is discarded.
            if (!ValueControl.IsInputNumber(tb.Text, e.KeyChar))
            {
                // Setting Handled stops the character from reaching the TextBox.
                e.Handled = true;
            }
        }

        /// <summary>
        /// 清空luaDataGridView表格
        /// </summary>
        private void luaDataGridView_Clear()
        {
            // Unlike DeleteAllColumns, this leaves tradingDays unchanged.
            userColumns.Clear();
            columnNames.Clear();
            //换成表时
            if (luaDataGrid.Rows != null || luaDataGrid.Rows.Count > 0)
            {
                luaDataGrid.Rows.Clear();
            }
            for (int i = luaDataGrid.Columns.Count - 1; i >= 0; i--)
            {
                luaDataGrid.Columns.RemoveAt(luaDataGrid.Columns[i].Index);
            }
        }
        #endregion

        /// <summary>
        /// 点击获取K线数据确认按钮触发合并事件
        /// </summary>
        private void dialogs_Complete(object sender, CompleteEventArgs e)
        {
            // A cancelled K-line dialog leaves the grid and maps unchanged.
            if (e.Cancel)
            {
                return;
            }
            // A result without columns has nothing to merge.
            if (e.Table.Columns.Count == 0)
            {
                return;
            }
            //表是空
            if (luaDataGrid.Rows.Count == 0 && luaDataGrid.Columns.Count > 0)
            {
                for (int i = luaDataGrid.Columns.Count - 1; i >= 0; i--)
                {
                    if (columnNames.ContainsKey(luaDataGrid.Columns[i].HeaderText))
                    {
                        columnNames.Remove(luaDataGrid.Columns[i].HeaderText);
                    }
                    if (tradingDays.ContainsKey(luaDataGrid.Columns[i].HeaderText + ":time"))
                    {
                        tradingDays.Remove(luaDataGrid.Columns[i].HeaderText + ":time");
                    }
                    luaDataGrid.Columns.RemoveAt(luaDataGrid.Columns[i].Index);
                }
                userColumns.Clear();
            }
            // Merges into an empty grid or one whose row count matches the returned table; any
            // other count falls to the message below.
            if (luaDataGrid.Rows.Count == 0 || luaDataGrid.Rows.Count == e.Table.Rows.Count)
            {
                for (int col = 0; col < e.Table.Columns.Count; col++)
                {
                    // Same merge rules as FillLuaDataGridView: replace a column already loaded,
                    // store ":time" columns as trading days, add every other column to the grid.
                    if (columnNames.ContainsKey(e.Table.Columns[col].ColumnName))
                    {
                        // Removes the previously loaded grid column by the Name stored in
                        // columnNames.
                        luaDataGrid.Columns.Remove(columnNames[e.Table.Columns[col].ColumnName]);
                        columnNames.Remove(e.Table.Columns[col].ColumnName);
                        if (col + 1 < e.Table.Columns.Count && e.Table.Columns[col + 1].ColumnName.EndsWith(":time"))
                        {
                            tradingDays.Remove(e.Table.Columns[col + 1].ColumnName);//删除它本身的交易日
                        }
                    }
                    // ":time" columns never appear in the grid; they only feed tradingDays for
                    // alignment.
                    if (e.Table.Columns[col].ColumnName.EndsWith(":time"))
                    {
                        //时间
                        if (!this.tradingDays.ContainsKey(e.Table.Columns[col].ColumnName))
                        {
                            // Days are collected in row order so position i matches grid row i
                            // when aligning.
                            IList<string> days = new List<string>(e.Table.Rows.Count);
                            for (int i = 0; i < e.Table.Rows.Count; i++)
                            {
                                days.Add(e.Table.Rows[i][col].ToString());
                            }
                            this.tradingDays.Add(e.Table.Columns[col].ColumnName, days);
                        }
                    }
                    else
                    {
                        // AddColumn continues the Column_<n> numbering, and the map records the
                        // Name it chose.
                        AddColumn();
                        this.columnNames.Add(e.Table.Columns[col].ColumnName, luaDataGrid.Columns[luaDataGrid.Columns.Count - 1].Name);
                        luaDataGrid.Columns[luaDataGrid.Columns.Count - 1].HeaderText = e.Table.Columns[col].ColumnName;
                        //可能数据的行数比现有数据多。要考虑这种情况
                        for (int row = 0; row < e.Table.Rows.Count; row++)
                        {

                            // Grows the grid one row at a time when the returned table is longer
                            // than the current grid.
                            if (luaDataGrid.Rows.Count == 0 || row >= luaDataGrid.Rows.Count)
                            {
                                luaDataGrid.Rows.Add(1);
                            }
                            luaDataGrid[luaDataGrid.Columns.Count - 1, row].Value = e.Table.Rows[row][col];
                        }
                    }
                }
                // Sizes the columns once after the merge.
                luaDataGrid.AutoResizeColumns();
            }
            else
            {
                // On a mismatch nothing is merged and only the returned row count is reported.
                System.Windows.Forms.MessageBox.Show("行数不一致，返回行数为：" + e.Table.Rows.Count.ToString() + ".", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }

        }

        #region 处理选择的数据列
        /// <summary>
        /// Keeps only the trading days shared by every data column and rewrites the grid so each
        /// row holds values from the same day. Example: with "A:time" = d1,d2,d3 and "B:time" =
        /// d2,d3,d4 on three rows, alignedData gets d1→[a1], d2→[a2,b1], d3→[a3,b2], d4→[b3], and
        /// only d2 and d3 become rows.
        /// </summary>
        private void alignmentButton_Click(object sender, EventArgs e)
        {
            // Columns loaded with the dialog, merged from fundamentals or imported without a
            // ":time" column have no trading days either, so they are asked about and removed
            // like the manual ones instead of being emptied below.
            foreach (DataGridViewColumn column in luaDataGrid.Columns)
            {
                // Finds the source name mapped to this grid column and checks for its ":time"
                // entry. A column without a mapping falls into the default pair with a null Key,
                // so it is collected here as a user column.
                if (!tradingDays.ContainsKey(columnNames.FirstOrDefault(n => n.Value == column.Name).Key + ":time") && !userColumns.Contains(column.Name))
                {
                    userColumns.Add(column.Name);
                }
            }
            //手工输入的数据
            if (userColumns.Count > 0)
            {
                // Manually added columns have no trading days, so they cannot be aligned. The user
                // must agree to drop them or alignment stops.
                System.Windows.Forms.DialogResult dr = System.Windows.Forms.MessageBox.Show("存在手工输入的数据。是否移除手工数据后开始对齐？", "提示", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Asterisk);
                // Answering No stops alignment before anything has been removed.
                if (System.Windows.Forms.DialogResult.No == dr)
                {
                    return;
                }
                // Columns.Remove(string) removes each listed column by its Name.
                for (int i = 0; i < userColumns.Count; i++)
                {
                    luaDataGrid.Columns.Remove(userColumns[i]);
                }
                // The list is emptied because its columns no longer exist.
                userColumns.Clear();
            }
            //判断都有交易日数据
            IDictionary<string, IList<string>> alignedData = new Dictionary<string, IList<string>>(luaDataGrid.Rows.Count);
            //处理交易对齐
            foreach (string tr in this.tradingDays.Keys)
            {
                // Each key in tradingDays is a column header plus the five-character suffix
                // ":time"; cutting five characters gives the header, which must also be a key in
                // columnNames or the indexer throws KeyNotFoundException. Example: "Close:time"
                // becomes "Close".
                string tmpColumnName = this.columnNames[tr.Substring(0, tr.Length - 5)];//去除：:time
                // Days are read in row order, so index i pairs with grid row i.
                IList<string> days = this.tradingDays[tr];
                for (int i = 0; i < days.Count; i++)
                {
                    string day = days[i];
                    // Each distinct day gets one list that collects one value per trading-day key.
                    if (!alignedData.ContainsKey(day))
                    {
                        //初始化数据行
                        alignedData.Add(day, new List<string>(tradingDays.Count));
                    }
                    // Trading-day lists can be longer than the grid; days past the last grid row
                    // still get an entry but no value, so their count falls short and they are
                    // dropped below.
                    if (i < luaDataGrid.Rows.Count)
                    {
                        // Values are appended in trading-day key order, so position k in a day's
                        // list belongs to the k-th key.
                        IList<string> col = alignedData[day];
                        // Reads the cell by column Name taken from columnNames, not by header
                        // text. A null cell Value would throw here.
                        col.Add(luaDataGrid[tmpColumnName, i].Value.ToString());
                    }
                }
            }
            //清空数据表
            this.luaDataGrid.Rows.Clear();
            //填充数据，对齐时忽略掉不一致的数据
            int rowIndex = 0;
            // Records the days that survive, in output row order, for rewriting tradingDays
            // afterwards.
            IList<string> alignedDays = new List<string>();
            // Output row order follows the enumeration order of alignedData, not a sort by date.
            foreach (string day in alignedData.Keys)
            {
                // Keeps only days with one value for every key, so a day missing from any column
                // is dropped.
                IList<string> row = alignedData[day];
                // Keeps only days present in all trading-day lists. Example: with two keys, a day
                // seen only under one has a count of 1 against 2 and is skipped.
                if (row.Count == tradingDays.Count)
                {
                    // Indexes into the day's collected values in the same key order used while
                    // collecting.
                    int col = 0;
                    //添加数据行
                    luaDataGrid.Rows.Add();
                    // Writes values back in the same key order used while collecting, so row[col]
                    // lines up with the column of the same key. Both loops enumerate the same
                    // unchanged dictionary.
                    foreach (string tr in tradingDays.Keys)
                    {
                        string tmpColumnName = this.columnNames[tr.Substring(0, tr.Length - 5)];//去除：:time
                        // Row rowIndex was just added, so the write goes into the new row.
                        this.luaDataGrid[tmpColumnName, rowIndex].Value = row[col++];
                    }
                    // Advances only when a row was actually added, keeping rowIndex equal to the
                    // new row's index.
                    rowIndex++;
                    alignedDays.Add(day);
                }
            }
            // Each trading-day list now follows the aligned row order.
            foreach (string tr in new List<string>(tradingDays.Keys))
            {
                // A fresh copy per key keeps the lists independent of each other and of
                // alignedDays.
                tradingDays[tr] = new List<string>(alignedDays);
            }
        }
        #endregion

        #region 绑定动作
        /// <summary>
        /// Toolbar button and menu item call the same helper, so both behave alike.
        /// </summary>
        private void addRowButton_Click(object sender, EventArgs e)
        {
            AddRow();
        }

        private void addOneRow_Click(object sender, System.EventArgs e)
        {
            AddRow();
        }

        private void deleteRowsButton_Click(object sender, EventArgs e)
        {
            DeleteRow();
        }

        private void deleteChooseRow_Click(object sender, EventArgs e)
        {
            DeleteRow();
        }

        /// <summary>
        /// Columns added by the user are tracked by Name so alignment can find and remove them.
        /// </summary>
        private void addColumnButton_Click(object sender, EventArgs e)
        {
            // Records the new column as user input, since it has no trading days.
            AddColumn();
            this.userColumns.Add(luaDataGrid.Columns[luaDataGrid.Columns.Count - 1].Name);
        }

        private void addOneColumn_Click(object sender, EventArgs e)
        {
            AddColumn();
            this.userColumns.Add(luaDataGrid.Columns[luaDataGrid.Columns.Count - 1].Name);
        }

        /// <summary>
        /// Deletes the selected columns, then drops user-column Names that no longer exist, because
        /// DeleteColumn does not touch userColumns.
        /// </summary>
        private void deleteColumnsButton_Click(object sender, EventArgs e)
        {
            DeleteColumn();
            //移除对应的自己输入的数据列
            for (int i = userColumns.Count - 1; i >= 0; i--)
            {
                // Columns.Contains(string) checks by Name, matching how userColumns stores
                // entries.
                if (!luaDataGrid.Columns.Contains(userColumns[i]))
                {
                    userColumns.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Same steps as the toolbar delete button, run from the context menu.
        /// </summary>
        private void deleteChooseColumn_Click(object sender, EventArgs e)
        {
            DeleteColumn();
            //移除对应的自己输入的数据列
            for (int i = userColumns.Count - 1; i >= 0; i--)
            {
                if (!luaDataGrid.Columns.Contains(userColumns[i]))
                {
                    userColumns.RemoveAt(i);
                }
            }
        }

        private void getFundamentalButton_Click(object sender, EventArgs e)
        {
            GetFundamental();
        }

        private void getFundamental_Click(object sender, EventArgs e)
        {
            GetFundamental();
        }

        private void getKLineButton_Click(object sender, EventArgs e)
        {
            GetKLine();
        }

        private void getKLine_Click(object sender, EventArgs e)
        {
            GetKLine();
        }

        private void importButton_Click(object sender, EventArgs e)
        {
            ImportData();
        }

        private void importData_Click(object sender, EventArgs e)
        {
            ImportData();
        }

        private void exportButton_Click(object sender, EventArgs e)
        {
            ExportData();
        }

        private void exportData_Click(object sender, EventArgs e)
        {
            ExportData();
        }
        #endregion

        /// <summary>
        /// 绑定快捷键，F1增加一行，F2删除一行，F3增加一列，F4删除一列
        /// </summary>
        private void LuaTableInputDialogs_KeyDown(object sender, KeyEventArgs e)
        {
            // These keys run the same actions as the buttons; KeyPreview lets the form see them
            // even while a child control has focus.
            switch (e.KeyCode)
            {
                // F1 acts like the add-row button.
                case Keys.F1:
                    AddRow();
                    break;
                case Keys.F2:
                    DeleteRow();
                    break;
                // F3 repeats addColumnButton_Click, including recording the column in userColumns.
                case Keys.F3:
                    AddColumn();
                    this.userColumns.Add(luaDataGrid.Columns[luaDataGrid.Columns.Count - 1].Name);
                    break;
                // F4 repeats the delete-columns button, including pruning userColumns.
                case Keys.F4:
                    DeleteColumn();
                    //移除对应的自己输入的数据列
                    for (int i = userColumns.Count - 1; i >= 0; i--)
                    {
                        if (!luaDataGrid.Columns.Contains(userColumns[i]))
                        {
                            userColumns.RemoveAt(i);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 修改完列头后，因为它们之间是通过列头信息进行关联的，所以当此列头被修改后，需要修改被关联的内容
        /// </summary>
        private void dataGridViewColumnHeaderEditor1_EndingEdit(object sender, ColumnHeaderEditEventArgs e)
        {
            // Moves map entries from the old header to the new one so later deletes and alignment
            // still find them. Example: renaming "Close" to "Price" turns columnNames["Close"] =
            // "Column_0" into columnNames["Price"] = "Column_0" and "Close:time" into
            // "Price:time".
            string newColumnName = e.NewHeaderText;
            DataGridViewColumn column = e.Column;
            string tmpColumnName = string.Empty;
            IList<string> days = null;
            // An empty name or an unchanged header changes nothing. The comparison uses the old
            // header trimmed.
            if (!string.IsNullOrEmpty(newColumnName) && !newColumnName.Equals(column.HeaderText.Trim()))
            {
                // Columns added by hand or through MergeTable have no entry, so only the
                // trading-day key, if any, is moved.
                if (columnNames.ContainsKey(column.HeaderText.Trim()))
                {
                    //把原来的key替换成新的
                    tmpColumnName = columnNames[column.HeaderText.Trim()];
                    columnNames.Remove(column.HeaderText.Trim());
                    // Only the key changes; the mapped grid column Name stays the same.
                    columnNames.Add(newColumnName, tmpColumnName);
                }
                // The day list is moved unchanged under the new key.
                if (tradingDays.ContainsKey(column.HeaderText.Trim() + ":time"))
                {
                    //把原来的key替换成新的
                    days = tradingDays[column.HeaderText.Trim() + ":time"];
                    tradingDays.Remove(column.HeaderText.Trim() + ":time");
                    // The new name must not already be a key; Dictionary.Add throws on a
                    // duplicate.
                    tradingDays.Add(newColumnName + ":time", days);
                }
            }
        }

        /// <summary>
        /// 添加行标
        /// </summary>
        private void luaDataGrid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Draws a 1-based row number in the row header.
            e.Graphics.DrawString((e.RowIndex + 1).ToString(System.Globalization.CultureInfo.CurrentUICulture), e.InheritedRowStyle.Font,
            new SolidBrush(this.luaDataGrid.RowHeadersDefaultCellStyle.ForeColor),
            e.RowBounds.Location.X + 5, e.RowBounds.Location.Y + 4);
        }

        /// <summary>
        /// Subscribers are notified before the columns and their mappings are deleted.
        /// </summary>
        private void btnDataClear_Click(object sender, EventArgs e)
        {
            // Subscribers are told before any columns or mappings are removed, so the grid is
            // still full when they run.
            if (dataClearHandler != null)
            {
                dataClearHandler(sender, e);
            }
            // Removes every column and the map entries tied to it, then any remaining rows.
            DeleteAllColumns();
        }
    }
}
