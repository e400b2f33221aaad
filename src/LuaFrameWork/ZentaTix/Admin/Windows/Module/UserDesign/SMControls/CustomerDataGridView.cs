/*
 * A Windows Forms grid whose header, row styling and columns are built from a Table layout object.
 * Constructing it with a Table, or calling ReLoad, stores the table and runs InitGrid, InitHead
 * and initColumns in that order, because the column step reads the default font and colour that
 * InitGrid computes. InitEvents must be called separately to follow later edits. After that, a
 * property change adjusts one header or grid style, and an invalidate event rebuilds all columns.
 * Column objects are kept in a dictionary keyed by field name, so each rebuild reuses them.
 * Dispose tears down cells, columns and templates before the base disposal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;
using ZentaTix.Admin.Windows.Module.UserDesign.Events;
using UserDesign.SMGui.Common;
using log4net;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    /// <summary>
    /// <JH>表格</JH>
    /// </summary>
    public class CustomerDataGridView : DataGridView
    {
        #region member
        /// <summary>
        /// Only stored and returned here; nothing in this class reads it.
        /// </summary>
        private Lay layInformation = null;
        /// <summary>
        /// <JH>框架信息</JH>
        /// </summary>
        public Lay LayInformation
        {
            get { return layInformation; }
            set { layInformation = value; }
        }

        /// <summary>
        /// Source of every layout value. It must be set before InitFromXml, InitEvents or
        /// initColumns run, since all of them dereference it.
        /// </summary>
        private Table tableInformation = null;
        /// <summary>
        /// <JH>表格信息</JH>
        /// </summary>
        public Table TableInformation
        {
            get { return tableInformation; }
            set { tableInformation = value; }
        }

        private DataTable dataTableDummy = new DataTable();

        /// <summary>
        /// Set by InitGrid. initColumns gives it to columns without their own font, but only when
        /// the table has a RowFont.
        /// </summary>
        Font defaultFont;
        /// <summary>
        /// Black when the table has no RowFont. It is also the fallback colour for a column font
        /// whose own colour is Empty.
        /// </summary>
        Color defaultColor;
        private IContainer components;
        /// <summary>
        /// Column objects from the last build, keyed by Name (the field). Each rebuild reuses them
        /// and then refills the dictionary. Dispose sets it to null.
        /// </summary>
        private Dictionary<string, CustomerColumn> colDic = new Dictionary<string, CustomerColumn>();
        #endregion member

        #region construct
        /// <summary>
        /// <JH>构造函数</JH>
        /// </summary>
        public CustomerDataGridView(Table table)
        {
            InitializeComponent();

            // Double buffering reduces flicker while the grid repaints during column rebuilds and
            // style changes.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer |
                ControlStyles.OptimizedDoubleBuffer, true);

            // Assigned before InitFromXml, which reads it immediately.
            tableInformation = table;
            InitFromXml();
        }

        /// <summary>
        /// A plain grid that the Lua editor's result panes place in their designer containers.
        /// </summary>
        public CustomerDataGridView(IContainer container)
        {
            // Registering with the container lets the container dispose this grid along with its
            // other components. No table is set here, so no layout applies until ReLoad.
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// <JH>重新加载控件(用原来的布局，不用从文件加载)</JH>
        /// </summary>
        public void ReLoad(Table table)
        {
            // colDic is left intact, so columns whose Field matches the previous layout keep their
            // existing column objects.
            tableInformation = table;
            InitFromXml();
        }
        #endregion construct

        #region event
        /// <summary>
        /// 注册事件
        /// </summary>
        public void InitEvents()
        {
            // Neither constructor calls this. Calling it twice subscribes twice, so each handler
            // would then run twice per event.
            tableInformation.InvalidateEvent += new InvalidateControlEventHandler(tableInformation_InvalidateEvent);
            tableInformation.PropertyChanged += new PropertyChangedEventHandler(tableInformation_PropertyChanged);
        }

        private void tableInformation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the names listed here are applied live; any other property change is ignored
            // until the next rebuild or reload.
            switch (e.PropertyName)
            {
                case "HeadingFont_Color":
                    // Header colour changes show up because InitHead turned off header visual
                    // styles.
                    ColumnHeadersDefaultCellStyle.ForeColor = tableInformation.HeadingFont_Color;
                    break;
                case "HeadingFont_Font":
                    ColumnHeadersDefaultCellStyle.Font = tableInformation.HeadingFont_Font;
                    break;
                case "HeadingBackColor":
                    ColumnHeadersDefaultCellStyle.BackColor = tableInformation.HeadingBackColor;
                    break;
                case "HeadingHeight":
                    // Sets the height only; header visibility is driven by TitleHeight, not by
                    // this value.
                    ColumnHeadersHeight = tableInformation.HeadingHeight;
                    break;
                case "GridLineColor":
                    GridColor = tableInformation.GridLineColor;
                    break;
                case "TitleHeight":
                    // Any positive TitleHeight shows the headers and zero or less hides them; the
                    // header height itself is left unchanged.
                    if (tableInformation.TitleHeight <= 0)
                        ColumnHeadersVisible = false; else
                        ColumnHeadersVisible = true;
                    break;
                default:
                    break;
            }
        }

        private void tableInformation_InvalidateEvent(object sender, EventArgs e)
        {
            // Suspending layout avoids a layout pass for each column added. PerformLayout then
            // runs one pass for the rebuilt grid.
            this.SuspendLayout();

            initColumns();

            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion event

        #region init
        private void InitFromXml()
        {
            // Row headers are always hidden for layout-driven grids.
            RowHeadersVisible = false;
            this.Name = tableInformation.Name;

            // InitGrid must precede initColumns, which uses defaultFont and defaultColor.
            InitGrid();
            InitHead();
            initColumns();
        }
        /// <summary>
        /// <JH>初始化表格</JH>
        /// </summary>
        private void InitGrid()
        {
            AllowUserToResizeRows = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToOrderColumns = false;
            // Color.Empty means the layout left the colour unset, so the grid keeps its current
            // line colour.
            if (tableInformation.GridLineColor != Color.Empty)
                GridColor = tableInformation.GridLineColor;
            FontStyle fontStyle = FontStyle.Regular;
            if (tableInformation.RowFont != null)
            {
                if (tableInformation.RowFont.Bold)
                    fontStyle |= FontStyle.Bold;
                if (tableInformation.RowFont.Italic)
                    fontStyle |= FontStyle.Italic;
                // Style flags combine: a RowFont with both Bold and Italic set gives
                // FontStyle.Bold | FontStyle.Italic.
                defaultFont = new Font(tableInformation.RowFont.Type, tableInformation.RowFont.Size, fontStyle);
                defaultColor = tableInformation.RowFont.Color;
            }
            else
            {
                fontStyle = FontStyle.Regular;
                // Without a RowFont, columns later inherit the grid's own font, because
                // initColumns skips the row defaults in that case.
                defaultFont = this.Font;
                defaultColor = Color.Black;
            }
            // An Empty highlight colour falls back to a black selection background.
            if (tableInformation.HighLightRowColor != Color.Empty)
            {
                RowTemplate.DefaultCellStyle.SelectionBackColor = tableInformation.HighLightRowColor;
            }
            else
            {
                RowTemplate.DefaultCellStyle.SelectionBackColor = Color.Black;
            }
            // Clicking selects whole rows; MultiSelect comes from the layout.
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = tableInformation.MultiSelect;
        }

        /// <summary>
        /// <JH>初始化表头</JH>
        /// </summary>
        private void InitHead()
        {
            // Must be false, or the system visual style overrides the header colours set below.
            this.EnableHeadersVisualStyles = false;
            this.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            ColumnHeadersDefaultCellStyle.BackColor = tableInformation.HeadingBackColor;
            FontStyle fontStyle = FontStyle.Regular;
            if (tableInformation.HeadingFont != null)
            {
                if (tableInformation.HeadingFont.Bold)
                    fontStyle |= FontStyle.Bold;
                if (tableInformation.HeadingFont.Italic)
                    fontStyle |= FontStyle.Italic;
                ColumnHeadersDefaultCellStyle.Font = new Font(tableInformation.HeadingFont.Type, tableInformation.HeadingFont.Size, fontStyle);
                ColumnHeadersDefaultCellStyle.ForeColor = tableInformation.HeadingFont.Color;
            }
            else
            {
                fontStyle = FontStyle.Bold;
                // Header text falls back to the grid's font in black.
                ColumnHeadersDefaultCellStyle.Font = this.Font;
                ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;

            }
            // As the monitor's grid (BaseDGV): a layout without a height keeps the default header,
            // zero hides it.
            if (tableInformation.HeadingHeight == 0)
            {
                ColumnHeadersVisible = false;
            }
            else if (tableInformation.HeadingHeight > 0)
            {
                ColumnHeadersHeight = tableInformation.HeadingHeight;
            }
            // Disables user resizing, so the height set from the layout stays as set.
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        }

        /// <summary>
        /// One logger for all instances, named after this class.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// <JH>初始化列</JH>
        /// </summary>
        public void initColumns()
        {
            // After disposal colDic is null, so a rebuild triggered by a late invalidate event is
            // skipped.
            if (this.IsDisposed)
                return;
            // Removed columns stay in colDic and can be added back below.
            Columns.Clear();
            CustomerColumn column;
            foreach (HeadName item in tableInformation.HeadNameList)
            {
                // A Field already seen in the previous build reuses that column object instead of
                // creating a new one.
                if (colDic.ContainsKey(item.Field))
                {
                    column = colDic[item.Field];
                }
                else
                {
                    column = new CustomerColumn();
                    column.Name = item.Field;
                }
                // Binds the column to the data source column named by Field.
                column.DataPropertyName = item.Field;
                column.HeaderText = item.NewName;
                // A width of zero or less hides the column. Otherwise 20 is added, so a
                // ColumnWidth of 80 becomes 100.
                if (item.ColumnWidth <= 0)
                {
                    column.Visible = false;
                }
                else
                {
                    column.Width = item.ColumnWidth + 20;
                }

                // Alignment values other than these three leave the header alignment as it was.
                switch (item.HeadingTextAlignment)
                {
                    case Alignment.left:
                        column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                        break;
                    case Alignment.center:
                        column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        break;
                    case Alignment.right:
                        column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        break;
                }
                // Precedence: the column's own font, with its colour, then defaultColor if that
                // colour is Empty. Failing that, the row defaults apply when the table has a
                // RowFont. Otherwise the column inherits the grid's style.
                if (item.ColumnDataFont != null)
                {
                    FontStyle fontStyle = FontStyle.Regular;
                    if (item.ColumnDataFont.Bold)
                        fontStyle |= FontStyle.Bold;
                    if (item.ColumnDataFont.Italic)
                        fontStyle |= FontStyle.Italic;
                    column.DefaultCellStyle.Font = new Font(item.ColumnDataFont.Type, item.ColumnDataFont.Size, fontStyle);
                    if (item.ColumnDataFont.Color != Color.Empty)
                    {
                        column.DefaultCellStyle.ForeColor = item.ColumnDataFont.Color;
                    }
                    else if (defaultColor != Color.Empty)
                    {
                        column.DefaultCellStyle.ForeColor = defaultColor;
                    }
                }
                else if (tableInformation.RowFont != null)
                {
                    column.DefaultCellStyle.Font = defaultFont;
                    column.DefaultCellStyle.ForeColor = defaultColor;
                }
                Columns.Add(column);
                // Keeps the display order equal to the order of HeadNameList.
                column.DisplayIndex = Columns.Count - 1;
            }
            // Refilled from the current columns, so fields no longer in HeadNameList are dropped
            // from reuse.
            colDic.Clear();
            try
            {
                foreach (DataGridViewColumn item in Columns)
                {
                    // Two HeadName entries with the same Field produce two columns with one Name.
                    // The user is warned, the error is logged, and the later column is the one
                    // kept for reuse.
                    if (colDic.ContainsKey(item.Name))
                    {
                        string prompt = "表格字段(<table>下的<headname>节点):" + item.Name + "重复了！请检查XML文件内容";
                        MessageBox.Show(prompt, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        log.Error(prompt);
                        colDic[item.Name] = (CustomerColumn)item;
                    }
                    else
                    {
                        // The cast throws for any column that is not a CustomerColumn; the catch
                        // below logs it.
                        colDic.Add(item.Name, (CustomerColumn)item);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure part-way through leaves colDic holding only the columns processed
                // before it.
                log.Error(ex);
            }
        }

        /// <summary>
        /// 释放方法
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container if one was assigned.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The IsDisposed check keeps the teardown below from running a second time.
            if (disposing && !this.IsDisposed)
            {
                ContextMenuStrip = null;

                // Hosted child controls are disposed along with the grid.
                foreach (Control control in this.Controls)
                {
                    control.Dispose();
                }

                // 释放行里面管理的资源
                foreach (DataGridViewRow row in Rows)
                {
                    // Each cell is disposed before the row's cell collection is cleared.
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        cell.Dispose();
                    }
                    row.Cells.Clear();
                }
                // Rows are removed only after their cells have been released.
                Rows.Clear();

                // 释放列头部和列模板里面管理的资源
                foreach (DataGridViewColumn column in Columns)
                {
                    if (column.HeaderCell != null)
                    {
                        column.HeaderCell.Dispose();   // kept: Mono's HeaderCell setter refuses null
                    }
                    if (column.CellTemplate != null)
                    {
                        // Set to null after disposal so the column's own disposal does not reach it again.
                        column.CellTemplate.Dispose();
                        column.CellTemplate = null;
                    }
                    // Detaches any column menu before the column itself is disposed.
                    column.ContextMenuStrip = null;
                    column.Dispose();
                }
                // Columns are removed only after their cells and templates have been released.
                Columns.Clear();

                ContextMenuStrip = null;

                // Setting the dictionary to null drops the references to the disposed columns.
                // initColumns checks IsDisposed before it would touch the dictionary.
                if (colDic != null)
                {
                    colDic.Clear();
                    colDic = null;
                }

                // The row template is disposed last, after the rows built from it are gone.
                if (RowTemplate != null)
                {
                    RowTemplate.Dispose();
                }
            }
            // 注意必须是父类的释放方法
            base.Dispose(disposing);
        }
        #endregion init
        #region designable
        /// <summary>
        /// Designer setup: default row height of 23, wrapped in BeginInit/EndInit and a suspended
        /// layout.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // CustomerDataGridView
            // 
            this.RowTemplate.Height = 23;
            this.Text = "CustomerDataGridView";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
