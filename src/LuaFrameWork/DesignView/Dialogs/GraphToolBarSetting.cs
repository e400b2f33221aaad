/*
 * A dialog for choosing which chart actions appear in the right-click menu and how each entry
 * looks. The caller sets the four flags and DicStock, then shows the dialog. Load copies the flags
 * into the check boxes and fills two string tables from each stock's graph actions: existDT holds
 * actions not shown in the menu and selectDT holds the shown ones. The arrow buttons move rows
 * between the tables, and cell edits change each row's text, style or icon file name. OK writes
 * the check boxes back to the flags and each row back onto its action's menu item, so the caller
 * reads the results after a DialogResult of OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Stock = ZentaTix.Admin.Windows.Module.UserDesign.SMControls.ChartGraphObj.Stock;
using StrategyStudio;
using UserDesign.SMGui.Common;

namespace DesignView.Dialogs
{
    public partial class GraphToolBarSetting : NewBaseDialog
    {
        /// <summary>
        /// Read by Load to set chkShowToolBar and written from it by OK; Cancel leaves it as the
        /// caller set it. The next three flags follow the same round trip with their own check
        /// boxes.
        /// </summary>
        private bool isShowMenu = false;
        public bool IsShowMenu
        {
            get { return isShowMenu; }
            set { isShowMenu = value; }
        }
        private bool isHideDropDown = false;
        public bool IsHideDropDown
        {
            get { return isHideDropDown; }
            set { isHideDropDown = value; }
        }
        private bool isShowIndicator = false;
        public bool IsShowIndicator
        {
            get { return isShowIndicator; }
            set { isShowIndicator = value; }
        }
        private bool isShowPaintLine = false;
        public bool IsShowPaintLine
        {
            get { return isShowPaintLine; }
            set { isShowPaintLine = value; }
        }
        /// <summary>
        /// Only the Values are used; each stock supplies a layer ID and that layer's graph actions.
        /// OK changes these action objects in place, so the caller sees the edits through its own
        /// references.
        /// </summary>
        private Dictionary<int, Stock> dicStock = new Dictionary<int, Stock>();

        public Dictionary<int, Stock> DicStock
        {
            get { return dicStock; }
            set { dicStock = value; }
        }
        /// <summary>
        /// Rows for actions with ShowInMenu false, bound to existList; its column names carry a
        /// "Column" suffix that selectDT lacks, so every copy between the two tables renames
        /// fields.
        /// </summary>
        private DataTable existDT = new DataTable();
        private DataTable selectDT = new DataTable();

        /// <summary>
        /// Starts with an empty entry and then holds the .ico file names found in the Images
        /// folder; initInterface accepts an action's icon only if it is in this list.
        /// </summary>
        private List<string> imageList = new List<string>();

        /// <summary>
        /// The three allowed values for the style combo columns; a row's style must be one of these
        /// for the combo cell to show it.
        /// </summary>
        private List<string> displayStyleList = new List<string>();

        /// <summary>
        /// Keyed by full file path; GetImage fills it and the Disposed handler frees it.
        /// </summary>
        private Dictionary<string, Image> imageCache = new Dictionary<string, Image>();

        public GraphToolBarSetting()
        {
            InitializeComponent();
            this.ShowIcon = true;
            this.Icon = StrategyStudio.Properties.Resources.BRIVIFEN_Icon_New;
            // EditOnEnter lets a click go straight into editing, so the style combo and the text
            // cell open without a second click.
            existList.EditMode = DataGridViewEditMode.EditOnEnter;
            selectList.EditMode = DataGridViewEditMode.EditOnEnter;
            // Runs before initDTs and therefore before Load, so imageList is complete by the time
            // initInterface checks icons against it.
            initComboBox();
            initDTs();
            // Frees the cached bitmaps when the dialog goes away; GetImage keeps its own copies,
            // so nothing else disposes them.
            this.Disposed += GraphToolBarSetting_Disposed;
        }

        private void GraphToolBarSetting_Disposed(object sender, EventArgs e)
        {
            foreach (Image cachedImage in imageCache.Values)
            {
                cachedImage.Dispose();
            }
            imageCache.Clear();
        }

        private void GraphToolBarSetting_Load(object sender, EventArgs e)
        {
            // The flags are read here rather than in the constructor because the caller can set
            // them only after construction.
            chkShowToolBar.Checked = IsShowMenu;
            chkHideDropDownMenu.Checked = IsHideDropDown;
            chkShowIndicator.Checked = IsShowIndicator;
            chkShowPaintLine.Checked = IsShowPaintLine;
            // Only fills rows, so the tables must already have their columns from the constructor.
            initInterface();
        }


        /// <summary>
        /// Builds the icon list from the Images folder under the startup directory and binds the
        /// style choices to both combo columns. A missing folder leaves only the empty entry in
        /// imageList.
        /// </summary>
        private void initComboBox()
        {
            //通过文件名查找图片
            string dir = System.Windows.Forms.Application.StartupPath + @"\Images";
            DirectoryInfo d = new DirectoryInfo(dir);
            // The empty entry lets an empty icon name count as known, which is why the
            // ImageAndText branch in initInterface also has to test for a non-empty name.
            imageList.Add("");
            if (d.Exists)
            {
                foreach (FileInfo fileInfo in d.GetFiles())
                {
                    // Only .ico files count, compared without case, so "Keys.ICO" is listed under
                    // its own spelling.
                    if (fileInfo.Name.EndsWith(".ico", StringComparison.OrdinalIgnoreCase))
                    {
                        imageList.Add(fileInfo.Name);
                    }
                }
            }
            displayStyleList.Add("Text");
            displayStyleList.Add("Image");
            displayStyleList.Add("ImageAndText");

            // The columns are looked up by the Name set in the designer; each gets its own copy of
            // the list so the two combos never share one list object.
            if (this.existList.Columns["displayStyleColumn"] is DataGridViewComboBoxColumn)
            {
                DataGridViewComboBoxColumn existColumn = this.existList.Columns["displayStyleColumn"] as DataGridViewComboBoxColumn;
                existColumn.DataSource = new List<string>(displayStyleList);
            }

            if (this.selectList.Columns["displayStyle"] is DataGridViewComboBoxColumn)
            {
                DataGridViewComboBoxColumn selectColumn = this.selectList.Columns["displayStyle"] as DataGridViewComboBoxColumn;
                selectColumn.DataSource = new List<string>(displayStyleList);
            }
        }

        /// <summary>
        /// Each table column name equals the DataPropertyName of the matching designer column,
        /// which is how the bound grids map table fields to their columns; a rename on one side
        /// alone would unlink the cell.
        /// </summary>
        private void initDTs()
        {
            existDT.Columns.Add("layIDColumn");
            existDT.Columns.Add("actionNameColumn");
            existDT.Columns.Add("menuItemTextColumn");
            existDT.Columns.Add("displayStyleColumn");
            existDT.Columns.Add("imageColumn");
            // Binding happens once here; the button handlers and OK then work on the tables and
            // the bound grids together.
            existList.DataSource = existDT;

            selectDT.Columns.Add("layID");
            selectDT.Columns.Add("actionName");
            selectDT.Columns.Add("menuItemText");
            selectDT.Columns.Add("displayStyle");
            selectDT.Columns.Add("image");
            selectList.DataSource = selectDT;
        }

        /// <summary>
        /// Sorts every qualifying action of every stock into selectDT when ShowInMenu is true and
        /// into existDT otherwise. An action qualifies when it has a receiver and a menu item whose
        /// text is not blank.
        /// </summary>
        private void initInterface()
        {
            // Set once across all stocks, so only the first ChangeInterval action gets a row;
            // later ones get no row of their own, and OK changes them only if a row with the same
            // layer ID and action name exists.
            bool isContainsTimeAction = false;
            foreach (Stock stock in DicStock.Values)
            {
                foreach (CommonAction action in stock.Lay.Graph.GraphAction)
                {
                    // A menu text of "  " trims to length zero, so that action is left out of both
                    // lists.
                    if (action.ActionReceiver != null
                        && action.RightMenuItem != null
                        && action.RightMenuItem.MenuItemText != null
                        && action.RightMenuItem.MenuItemText.Trim().Length > 0)
                    {
                        //周期只显示一次
                        if (isContainsTimeAction && action.ActionReceiver.ReceiverObject == "ChangeInterval")
                        {

                        }
                        else
                        {
                            if (action.ActionReceiver.ReceiverObject == "ChangeInterval")
                            {
                                isContainsTimeAction = true;
                            }
                            // Both branches derive style and icon the same way and differ only in
                            // the target table and its column names.
                            if (action.RightMenuItem.ShowInMenu)
                            {
                                DataRow row = selectDT.NewRow();
                                row["layID"] = stock.Lay.LayID.ToString();
                                row["actionName"] = action.ActionName;
                                row["menuItemText"] = action.RightMenuItem.MenuItemText;

                                // The style compare trims and upper-cases, so " image " counts as
                                // IMAGE. An IMAGE entry whose icon is not in imageList gets
                                // "keys.ico" instead.
                                if (action.RightMenuItem.DisplayStyle != null
                                    && action.RightMenuItem.DisplayStyle.Trim().ToUpper() == "IMAGE")
                                {
                                    if (action.RightMenuItem.Icon != null
                                        && imageList.Contains(action.RightMenuItem.Icon))
                                    {
                                        row["displayStyle"] = "Image";
                                        row["image"] = action.RightMenuItem.Icon;
                                    }
                                    else
                                    {
                                        row["displayStyle"] = "Image";
                                        row["image"] = "keys.ico";
                                    }
                                }
                                else if (action.RightMenuItem.Icon != null
                                    && imageList.Contains(action.RightMenuItem.Icon)
                                    && action.RightMenuItem.Icon != "")
                                {
                                    // Any other style with a known, non-empty icon becomes
                                    // ImageAndText: style "Text" with icon "b.ico" present in the
                                    // folder gives ImageAndText and "b.ico".
                                    row["displayStyle"] = "ImageAndText";
                                    row["image"] = action.RightMenuItem.Icon;
                                }
                                else
                                {
                                    // Everything else falls back to Text with no icon, which
                                    // includes an unknown icon name under a non-IMAGE style.
                                    row["displayStyle"] = "Text";
                                    row["image"] = "";
                                }
                                selectDT.Rows.Add(row);
                            }
                            else
                            {
                                // Same decision as the selectDT branch above, written to existDT's
                                // suffixed columns.
                                DataRow row = existDT.NewRow();
                                row["layIDColumn"] = stock.Lay.LayID.ToString();
                                row["actionNameColumn"] = action.ActionName;
                                row["menuItemTextColumn"] = action.RightMenuItem.MenuItemText;

                                if (action.RightMenuItem.DisplayStyle != null
                                    && action.RightMenuItem.DisplayStyle.Trim().ToUpper() == "IMAGE")
                                {
                                    if (action.RightMenuItem.Icon != null
                                        && imageList.Contains(action.RightMenuItem.Icon))
                                    {
                                        row["displayStyleColumn"] = "Image";
                                        row["imageColumn"] = action.RightMenuItem.Icon;
                                    }
                                    else
                                    {
                                        row["displayStyleColumn"] = "Image";
                                        row["imageColumn"] = "keys.ico";
                                    }
                                }
                                else if (action.RightMenuItem.Icon != null
                                    && imageList.Contains(action.RightMenuItem.Icon)
                                    && action.RightMenuItem.Icon != "")
                                {
                                    row["displayStyleColumn"] = "ImageAndText";
                                    row["imageColumn"] = action.RightMenuItem.Icon;
                                }
                                else
                                {
                                    row["displayStyleColumn"] = "Text";
                                    row["imageColumn"] = "";
                                }
                                existDT.Rows.Add(row);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves the selected existList rows to selectDT, carrying style and icon along. Rows are
        /// collected first and removed afterwards, because removing rows while going through
        /// SelectedRows would change that collection during the loop.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (existList.SelectedRows != null && existList.SelectedRows.Count > 0)
            {
                List<DataGridViewRow> listRemove = new List<DataGridViewRow>();
                foreach (DataGridViewRow row in existList.SelectedRows)
                {
                    DataRow dataRow = selectDT.NewRow();
                    // Cell values of this bound grid come from the string table, so ToString
                    // yields the stored text.
                    dataRow["layID"] = row.Cells["layIDColumn"].Value.ToString();
                    dataRow["actionName"] = row.Cells["actionNameColumn"].Value.ToString();
                    dataRow["menuItemText"] = row.Cells["menuItemTextColumn"].Value.ToString();
                    dataRow["displayStyle"] = row.Cells["displayStyleColumn"].Value.ToString();
                    dataRow["image"] = row.Cells["imageColumn"].Value.ToString();
                    selectDT.Rows.Add(dataRow);

                    listRemove.Add(row);
                }

                if (listRemove.Count > 0)
                {
                    // On this bound grid, removing a row also removes its record from existDT,
                    // which OK relies on when it looks actions up there first.
                    foreach (DataGridViewRow row in listRemove)
                    {
                        existList.Rows.Remove(row);
                    }
                }
            }
        }

        /// <summary>
        /// The mirror of btnSelect_Click: selected selectList rows go back into existDT under the
        /// suffixed column names.
        /// </summary>
        private void btnCancelSelect_Click(object sender, EventArgs e)
        {
            if (selectList.SelectedRows != null && selectList.SelectedRows.Count > 0)
            {
                List<DataGridViewRow> listRemove = new List<DataGridViewRow>();
                foreach (DataGridViewRow row in selectList.SelectedRows)
                {
                    DataRow dataRow = existDT.NewRow();
                    dataRow["layIDColumn"] = row.Cells["layID"].Value.ToString();
                    dataRow["actionNameColumn"] = row.Cells["actionName"].Value.ToString();
                    dataRow["menuItemTextColumn"] = row.Cells["menuItemText"].Value.ToString();
                    dataRow["displayStyleColumn"] = row.Cells["displayStyle"].Value.ToString();
                    dataRow["imageColumn"] = row.Cells["image"].Value.ToString();
                    existDT.Rows.Add(dataRow);

                    listRemove.Add(row);
                }

                if (listRemove.Count > 0)
                {
                    foreach (DataGridViewRow row in listRemove)
                    {
                        selectList.Rows.Remove(row);
                    }
                }
            }
        }

        /// <summary>
        /// Copies every existDT row into selectDT and then empties existDT. Clearing comes after
        /// the loop, so the rows being read are never removed during the copy.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            if (existDT != null && existDT.Rows.Count > 0)
            {
                foreach (DataRow row in existDT.Rows)
                {
                    DataRow selectRow = selectDT.NewRow();
                    selectRow["layID"] = row["layIDColumn"].ToString();
                    selectRow["actionName"] = row["actionNameColumn"].ToString();
                    selectRow["menuItemText"] = row["menuItemTextColumn"].ToString();
                    selectRow["displayStyle"] = row["displayStyleColumn"].ToString();
                    selectRow["image"] = row["imageColumn"].ToString();
                    selectDT.Rows.Add(selectRow);
                }
                existDT.Clear();
            }
        }

        /// <summary>
        /// The mirror of btnSelectAll_Click, moving every selectDT row back into existDT.
        /// </summary>
        private void btnCancelSelectAll_Click(object sender, EventArgs e)
        {
            if (selectDT != null && selectDT.Rows.Count > 0)
            {
                foreach (DataRow row in selectDT.Rows)
                {
                    DataRow existRow = existDT.NewRow();
                    existRow["layIDColumn"] = row["layID"].ToString();
                    existRow["actionNameColumn"] = row["actionName"].ToString();
                    existRow["menuItemTextColumn"] = row["menuItemText"].ToString();
                    existRow["displayStyleColumn"] = row["displayStyle"].ToString();
                    existRow["imageColumn"] = row["image"].ToString();
                    existDT.Rows.Add(existRow);
                }
                selectDT.Clear();
            }
        }

        /// <summary>
        /// Stores the check boxes in the flags, then writes each row back onto the action with the
        /// same layer ID and action name. A match in existDT sets ShowInMenu false, a match in
        /// selectDT sets it true, and the text, icon and style are copied from the row.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            isShowMenu = chkShowToolBar.Checked;
            isHideDropDown = chkHideDropDownMenu.Checked;
            IsShowIndicator = chkShowIndicator.Checked;
            IsShowPaintLine = chkShowPaintLine.Checked;
            if (DicStock != null)
            {
                foreach (Stock stock in DicStock.Values)
                {
                    foreach (CommonAction action in stock.Lay.Graph.GraphAction)
                    {
                        if (action.RightMenuItem != null
                            && action.RightMenuItem.MenuItemText != null
                            && action.RightMenuItem.MenuItemText.Trim().Length > 0)
                        {
                            string layIDParam = stock.Lay.LayID.ToString();
                            // Single quotes are doubled for the DataTable.Select filter, so an
                            // action name It's is matched as 'It''s'. A null name adds nothing to
                            // the filter, so it matches an empty name.
                            string actionNameParam = action.ActionName == null ? null : action.ActionName.Replace("'", "''");
                            // existDT is checked first, so if both tables somehow held the key,
                            // the action would end up hidden; only the first matching row is used.
                            DataRow[] existRows = existDT.Select("layIDColumn = '" + layIDParam + "'" + " and " + "actionNameColumn = '" + actionNameParam + "'");
                            if (existRows != null && existRows.Length > 0)
                            {
                                action.RightMenuItem.ShowInMenu = false;
                                DataRow row = existRows[0];
                                action.RightMenuItem.MenuItemText = row["menuItemTextColumn"].ToString();
                                action.RightMenuItem.Icon = row["imageColumn"].ToString();
                                action.RightMenuItem.DisplayStyle = row["displayStyleColumn"].ToString();
                            }
                            else
                            {
                                // An action found in neither table, such as one skipped by the
                                // ChangeInterval rule, keeps all of its current settings.
                                DataRow[] selectRows = selectDT.Select("layID = '" + layIDParam + "'" + " and " + "actionName = '" + actionNameParam + "'");
                                if (selectRows != null && selectRows.Length > 0)
                                {
                                    action.RightMenuItem.ShowInMenu = true;
                                    DataRow row = selectRows[0];
                                    action.RightMenuItem.MenuItemText = row["menuItemText"].ToString();
                                    action.RightMenuItem.Icon = row["image"].ToString();
                                    action.RightMenuItem.DisplayStyle = row["displayStyle"].ToString();
                                }
                            }
                        }
                    }
                }
            }

            // Closing with OK is the caller's signal to read the flags and the changed actions.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// When a row's style is set to Text, its icon name is blanked, so OK later writes an empty
        /// Icon. Header cells have a row index of -1 and are skipped.
        /// </summary>
        private void existList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1
                && existList.Columns[e.ColumnIndex].Name == "displayStyleColumn"
                && existList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "Text")
            {
                existList.Rows[e.RowIndex].Cells["imageColumn"].Value = "";
            }
        }

        private void selectList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1
                && selectList.Columns[e.ColumnIndex].Name == "displayStyle"
                && selectList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "Text")
            {
                selectList.Rows[e.RowIndex].Cells["image"].Value = "";
            }
        }

        /// <summary>
        /// Shows the picture for the stored file name. Only the displayed value changes; the cell
        /// and the table keep the name, which is what the buttons and OK copy.
        /// </summary>
        private void existList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (existList.Columns[e.ColumnIndex].Name.Equals("imageColumn") && e.Value != null)
            {
                string path = e.Value.ToString();
                e.Value = GetImage(path);
            }
        }

        private void selectList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (selectList.Columns[e.ColumnIndex].Name.Equals("image") && e.Value != null)
            {
                string path = e.Value.ToString();
                e.Value = GetImage(path);
            }
        }

        /// <summary>
        /// Returns null for a missing or empty name, and the grid then shows no picture. Each file
        /// is loaded once and the copy is kept until the dialog is disposed.
        /// </summary>
        public Image GetImage(string path)
        {
            // The cell value is a bare file name under the Images folder; an empty name yields the
            // folder path itself, which File.Exists reports as false.
            string fullPath = System.Windows.Forms.Application.StartupPath + @"\Images\" + path;
            Image cached;
            if (imageCache.TryGetValue(fullPath, out cached))
            {
                return cached;
            }
            if (File.Exists(fullPath))
            {
                Image image;
                // Image.FromStream needs its stream for as long as the image lives, so the picture
                // is copied into a new Bitmap and both the stream and the loaded image are closed
                // here.
                using (FileStream stream = File.OpenRead(fullPath))
                using (Image loaded = Image.FromStream(stream))
                {
                    image = new Bitmap(loaded);
                }
                // Only found files are cached, so a missing name is checked on disk again at each
                // formatting call.
                imageCache[fullPath] = image;
                return image;
            }
            return null;
        }

        /// <summary>
        /// Double-clicking an icon cell opens ImageSelectForm as a child of this dialog and stores
        /// the chosen name in the cell. A Text-style row gets a message box instead, matching the
        /// blanking done in CellValueChanged.
        /// </summary>
        private void existList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && existList.Columns[e.ColumnIndex].Name.Equals("imageColumn"))
            {
                if (existList.Rows[e.RowIndex].Cells["displayStyleColumn"].Value.ToString() == "Text")
                {
                    System.Windows.Forms.MessageBox.Show("displayStyle是Text的情况下，无法选择image", "提示");
                    return;
                }


                ImageSelectForm frm = new ImageSelectForm();
                DialogResult mySelectResult = frm.ShowDialog(this);
                if (mySelectResult == DialogResult.OK)
                {
                    // The entry "(none)" clears the icon, storing an empty string rather than that
                    // text.
                    if (frm.SelectImage == "(none)")
                    {
                        existList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                        return;
                    }
                    this.existList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = frm.SelectImage;
                }
            }
        }

        /// <summary>
        /// The same picker flow for selectList, using its unsuffixed column names.
        /// </summary>
        private void selectList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && selectList.Columns[e.ColumnIndex].Name.Equals("image"))
            {
                if (selectList.Rows[e.RowIndex].Cells["displayStyle"].Value.ToString() == "Text")
                {
                    System.Windows.Forms.MessageBox.Show("displayStyle是Text的情况下，无法选择image", "提示");
                    return;
                }


                ImageSelectForm frm = new ImageSelectForm();
                DialogResult mySelectResult = frm.ShowDialog(this);
                if (mySelectResult == DialogResult.OK)
                {
                    if (frm.SelectImage == "(none)")
                    {
                        selectList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                        return;
                    }
                    this.selectList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = frm.SelectImage;
                }
            }
        }
    }
}
