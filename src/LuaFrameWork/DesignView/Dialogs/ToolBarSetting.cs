/*
 * Lets the user split a table's actions that have non-blank right-menu text between two grids:
 * existDT on the left holds items with ShowInMenu false, selectDT on the right holds items with
 * ShowInMenu true. The constructor's order matters: initComboBox fills imageList and the style
 * choices, initDTs binds the two tables, then initInterface fills rows and uses imageList to
 * decide each row's style. The arrow buttons copy rows between the tables. btnOK_Click writes the
 * checkboxes and every differing row value back to the Lay model, issuing a PropertyChangedCommand
 * per changed property. Icons for the image columns are loaded on demand into imageCache, which
 * the form disposes with itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;
using UserDesign.SMGui.Common;
using System.IO;


namespace DesignView.Dialogs
{
    /// <summary>
    /// 设置ToolBar的dialogForm
    /// </summary>
    public partial class ToolBarSetting : NewBaseDialog
    {
        /// <summary>
        /// 显示未选的
        /// </summary>
        private DataTable existDT = new DataTable();

        /// <summary>
        /// 显示已选的
        /// </summary>
        private DataTable selectDT = new DataTable();

        /// <summary>
        /// 可用Icon文件名集合
        /// </summary>
        private List<string> imageList = new List<string>();

        /// <summary>
        /// 显示DisplayStyle的ComboBox集合
        /// </summary>
        private List<string> displayStyleList = new List<string>();

        /// <summary>
        /// 已加载的Icon缓存
        /// </summary>
        private Dictionary<string, Image> imageCache = new Dictionary<string, Image>();

        /// <summary>
        /// 保存oldShowMenu
        /// </summary>
        private bool oldShowMenu;

        /// <summary>
        /// 保存oldHideDropDownMenu
        /// </summary>
        private bool oldHideDropDownMenu;

        /// <summary>
        /// LayInformation
        /// </summary>
        private Lay layInformation;

        /// <summary>
        /// LayInformation
        /// </summary>
        public Lay LayInformation
        {
            // Returns the same Lay instance given to the constructor; btnOK_Click mutates it in
            // place rather than replacing it.
            get { return layInformation; }
            set { layInformation = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="layInfo">LayInformation</param>
        public ToolBarSetting(Lay layInfo)
        {
            // Must run first: every later line reads existList, selectList or their
            // designer-created columns.
            InitializeComponent();
            ShowIcon = true;
            this.Icon = StrategyStudio.Properties.Resources.BRIVIFEN_Icon_New;
            layInformation = layInfo;
            // imageCache owns the Bitmap copies made in GetImage, and the grids draw them while
            // the form is open, so they are released only when the form itself is disposed.
            this.Disposed += (s, args) => { foreach (Image img in imageCache.Values) { img.Dispose(); } imageCache.Clear(); };
            // Cells enter edit mode as soon as they get focus, so the combo box and text cells can
            // be changed without an extra click or key.
            existList.EditMode = DataGridViewEditMode.EditOnEnter;
            selectList.EditMode = DataGridViewEditMode.EditOnEnter;
            // initComboBox has to precede initInterface, whose style decisions call
            // imageList.Contains.
            initComboBox();
            initDTs();
            initInterface();
        }


        #region 初始化相关
        /// <summary>
        /// 初始化所有ComboBox
        /// </summary>
        private void initComboBox()
        {
            // Same folder that GetImage reads from, so any name listed here can also be loaded for
            // display.
            string MpqImportDataDir = Application.StartupPath + @"\Images";
            DirectoryInfo dir = new DirectoryInfo(MpqImportDataDir);
            // The empty entry makes imageList.Contains("") true; in the IMAGE branch of
            // initInterface an empty Icon therefore passes the check and stays empty, while the
            // other branch rejects "" explicitly.
            imageList.Add("");
            //判断图片文件夹是否存在
            if (dir.Exists)
            {
                // Only the top level of the folder is read and only bare file names are stored;
                // the suffix test ignores case, so "Save.ICO" is listed as "Save.ICO".
                FileInfo[] Files = dir.GetFiles();
                foreach (var item in Files)
                {
                    if (item.Name.EndsWith(".ico", StringComparison.OrdinalIgnoreCase))
                    {
                        imageList.Add(item.Name);
                    }
                }
            }
            //初始化displayStyle
            displayStyleList.Add("Text");
            displayStyleList.Add("Image");
            displayStyleList.Add("ImageAndText");

            //初始化ComboBoxColumn
            if (this.existList.Columns["displayStyleColumn"] is DataGridViewComboBoxColumn)
            {
                DataGridViewComboBoxColumn column = this.existList.Columns["displayStyleColumn"] as DataGridViewComboBoxColumn;
                // Each combo column receives its own copy of the list, so the two grids never
                // share one list object as a data source.
                column.DataSource = new List<string>(displayStyleList);
            }
            if (this.selectList.Columns["displayStyle"] is DataGridViewComboBoxColumn)
            {
                DataGridViewComboBoxColumn column = this.selectList.Columns["displayStyle"] as DataGridViewComboBoxColumn;
                column.DataSource = new List<string>(displayStyleList);
            }
        }

        /// <summary>
        /// 初始化数据集
        /// </summary>
        private void initDTs()
        {
            //初始化左列的数据集
            existDT.Columns.Add("actionNameColumn");
            // Table column names match the left grid's DataPropertyName values, which is how bound
            // cells find their data; columns added by name alone hold strings.
            existDT.Columns.Add("menuItemTextColumn");
            existDT.Columns.Add("displayStyleColumn");
            existDT.Columns.Add("imageColumn");
            // From here on, edits and row removals in the grid act on existDT rows directly.
            existList.DataSource = existDT;

            //初始化右列的数据集
            selectDT.Columns.Add("actionName");
            // Same layout as existDT but with the right grid's property names, so every copy
            // between tables has to map the names one by one.
            selectDT.Columns.Add("menuItemText");
            selectDT.Columns.Add("displayStyle");
            selectDT.Columns.Add("image");
            selectList.DataSource = selectDT;
        }


        /// <summary>
        /// 初始化界面
        /// </summary>
        private void initInterface()
        {
            // The loaded values are kept so btnOK_Click can issue a command only when a checkbox
            // really changed.
            oldShowMenu = layInformation.ShowMenu;
            oldHideDropDownMenu = layInformation.HideDropDownMenu;
            chkShowToolBar.Checked = layInformation.ShowMenu;
            chkHideDropDownMenu.Checked = layInformation.HideDropDownMenu;
            // With a null or empty action list both grids stay empty.
            if ((layInformation.Table.TableActionList != null) && (layInformation.Table.TableActionList.Count > 0))
            {
                foreach (CommonAction action in layInformation.Table.TableActionList)
                {
                    // Actions lacking a right-menu item or with blank text appear in neither grid,
                    // and btnOK_Click skips them in the same way.
                    if ((action.RightMenuItem != null) && (action.RightMenuItem.MenuItemText != null) && (action.RightMenuItem.MenuItemText.Trim().Length > 0))
                    {
                        // ShowInMenu alone decides the side: true goes to the right grid, false to
                        // the left.
                        if (action.RightMenuItem.ShowInMenu)
                        {
                            DataRow row = selectDT.NewRow();
                            row["actionName"] = action.ActionName;
                            row["menuItemText"] = action.RightMenuItem.MenuItemText;
                            // Style is matched after trimming and upper-casing, so " image "
                            // counts. Example: style "Image" with Icon "a.ico" absent from the
                            // folder gives Image with "keys.ico"; if that file is also missing,
                            // GetImage yields null and the cell shows nothing.
                            if ((action.RightMenuItem.DisplayStyle != null) && (action.RightMenuItem.DisplayStyle.Trim().ToUpper() == "IMAGE"))
                            {
                                if ((action.RightMenuItem.Icon != null) && imageList.Contains(action.RightMenuItem.Icon))
                                {
                                    row["displayStyle"] = "Image";
                                    row["image"] =action.RightMenuItem.Icon;
                                }
                                else
                                {
                                    row["displayStyle"] = "Image";
                                    row["image"] = "keys.ico";
                                }
                            }
                            else
                            {
                                // Every other stored style, null included, is normalised: a
                                // non-empty icon present in the folder gives ImageAndText,
                                // anything else gives Text with an empty image. Example: style
                                // "Text" with Icon "save.ico" present becomes ImageAndText.
                                if ((action.RightMenuItem.Icon != null)&& imageList.Contains(action.RightMenuItem.Icon) && action.RightMenuItem.Icon!="")
                                {
                                    row["displayStyle"] = "ImageAndText";
                                    row["image"] = action.RightMenuItem.Icon;
                                }
                                else
                                {
                                    row["displayStyle"] = "Text";
                                    row["image"] = "";
                                }
                            }
                            selectDT.Rows.Add(row);
                        }
                        else
                        {
                            // Same normalisation as above, written into the left table's column
                            // names.
                            DataRow existRow = existDT.NewRow();
                            existRow["actionNameColumn"] = action.ActionName;
                            existRow["menuItemTextColumn"] = action.RightMenuItem.MenuItemText;
                            if((action.RightMenuItem.DisplayStyle!=null)&& (action.RightMenuItem.DisplayStyle.Trim().ToUpper()=="IMAGE"))
                            {
                                if((action.RightMenuItem.Icon!=null)&& imageList.Contains(action.RightMenuItem.Icon))
                                {
                                    existRow["displayStyleColumn"] = "Image";
                                    existRow["imageColumn"] = action.RightMenuItem.Icon;
                                }
                                else
                                {
                                    existRow["displayStyleColumn"] = "Image";
                                    existRow["imageColumn"] = "keys.ico";
                                }
                            }
                            else
                            {
                                if((action.RightMenuItem.Icon!=null)&& imageList.Contains(action.RightMenuItem.Icon)&&action.RightMenuItem.Icon !="")
                                {
                                    existRow["displayStyleColumn"] = "ImageAndText";
                                    existRow["imageColumn"] = action.RightMenuItem.Icon;
                                }
                                else
                                {
                                    existRow["displayStyleColumn"] = "Text";
                                    existRow["imageColumn"] = "";
                                }
                            }
                            existDT.Rows.Add(existRow);
                        }
                    }
                }
            }
        }
        #endregion


        #region 按钮相关
        /// <summary>
        /// 确认按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The checkbox value is written straight into the model; the command below is issued
            // only when it differs from the loaded value.
            if (chkShowToolBar.Checked)
            {
                layInformation.ShowMenu = true;
            }
            else
            {
                layInformation.ShowMenu = false;
            }
            if (oldShowMenu != layInformation.ShowMenu)
            {
                // The command carries the property name, both values and the target; a fresh
                // instance is built for each checkbox property.
                PropertyChangedCommand command = new PropertyChangedCommand();
                command.OldValue = oldShowMenu;
                command.NewValue = layInformation.ShowMenu;
                command.PropertyName = "ShowMenu";
                command.TargetObject = layInformation;
                command.Execute();
            }
            if (chkHideDropDownMenu.Checked)
            {
                layInformation.HideDropDownMenu = true;
            }
            else
            {
                layInformation.HideDropDownMenu = false;
            }
            if (oldHideDropDownMenu != layInformation.HideDropDownMenu)
            {
                PropertyChangedCommand command = new PropertyChangedCommand();
                command.OldValue = oldHideDropDownMenu;
                command.NewValue = layInformation.HideDropDownMenu;
                command.PropertyName = "HideDropDownMenu";
                command.TargetObject = layInformation;
                command.Execute();
            }
            //判断表格中是否有修改
            if (JudgeRightMenuChange(selectDT)||JudgeRightMenuChange(existDT))
            {
                // One command object is reused for every row property below; its fields are
                // overwritten before each Execute call.
                PropertyChangedCommand command = new PropertyChangedCommand();
                if ((layInformation.Table.TableActionList != null) && (layInformation.Table.TableActionList.Count > 0))
                {
                    foreach (CommonAction action in layInformation.Table.TableActionList)
                    {
                        if ((action.RightMenuItem != null) && (action.RightMenuItem.MenuItemText != null) && (action.RightMenuItem.MenuItemText.Trim().Length > 0))
                        {
                            string actionName = action.ActionName;
                            // Single quotes are doubled for the Select filter syntax, e.g. O'Brien
                            // becomes 'O''Brien'; a null name is searched as an empty string.
                            string filterName = (actionName ?? "").Replace("'", "''");
                            // Presence in the left table means the item should end up hidden; when
                            // several rows share a name only the first is used.
                            DataRow[] existRows = existDT.Select("actionNameColumn = '" + filterName + "'");
                            if (existRows!=null&&existRows.Length>0)
                            {
                                if(action.RightMenuItem.ShowInMenu)
                                {
                                    // Each property is compared, passed to the command with its
                                    // old and new value, then assigned to the model, in the order
                                    // ShowInMenu, MenuItemText, Icon, DisplayStyle.
                                    command.OldValue = action.RightMenuItem.ShowInMenu;
                                    command.NewValue = false;
                                    command.PropertyName = "ShowInMenu";
                                    command.TargetObject = action.RightMenuItem;
                                    command.Execute();
                                    action.RightMenuItem.ShowInMenu =false;
                                }
                                // Cell values are compared as strings, so a changed menu text such
                                // as "Save" to "Save All" is written back even if the row never
                                // moved.
                                if(action.RightMenuItem.MenuItemText!=existRows[0]["menuItemTextColumn"].ToString())
                                {
                                    command.OldValue = action.RightMenuItem.MenuItemText;
                                    command.NewValue = existRows[0]["menuItemTextColumn"].ToString();
                                    command.PropertyName = "MenuItemText";
                                    command.TargetObject = action.RightMenuItem;
                                    command.Execute();
                                    action.RightMenuItem.MenuItemText = existRows[0]["menuItemTextColumn"].ToString();
                                }
                                if (action.RightMenuItem.Icon != existRows[0]["imageColumn"].ToString())
                                {
                                    command.OldValue = action.RightMenuItem.Icon;
                                    command.NewValue = existRows[0]["imageColumn"].ToString();
                                    command.PropertyName = "Icon";
                                    command.TargetObject = action.RightMenuItem;
                                    command.Execute();
                                    action.RightMenuItem.Icon = existRows[0]["imageColumn"].ToString();
                                }
                                if (action.RightMenuItem.DisplayStyle != existRows[0]["displayStyleColumn"].ToString())
                                {
                                    command.OldValue = action.RightMenuItem.DisplayStyle;
                                    command.NewValue = existRows[0]["displayStyleColumn"].ToString();
                                    command.PropertyName = "DisplayStyle";
                                    command.TargetObject = action.RightMenuItem;
                                    command.Execute();
                                    action.RightMenuItem.DisplayStyle = existRows[0]["displayStyleColumn"].ToString();
                                }
                            }
                            else
                            {
                                // The right table is searched only when the left one has no match;
                                // an action found in neither table is left unchanged.
                                DataRow[] selectRows = selectDT.Select("actionName = '" + filterName + "'");
                                if (selectRows!=null&&selectRows.Length>0)
                                {
                                    // Moving a row to the right grid turns ShowInMenu on,
                                    // mirroring the left-table branch that turns it off.
                                    if(!action.RightMenuItem.ShowInMenu)
                                    {
                                        command.OldValue = action.RightMenuItem.ShowInMenu;
                                        command.NewValue = true;
                                        command.PropertyName = "ShowInMenu";
                                        command.TargetObject = action.RightMenuItem;
                                        command.Execute();
                                        action.RightMenuItem.ShowInMenu=true;
                                    }
                                    if (action.RightMenuItem.MenuItemText != selectRows[0]["menuItemText"].ToString())
                                    {
                                        command.OldValue = action.RightMenuItem.MenuItemText;
                                        command.NewValue = selectRows[0]["menuItemText"].ToString();
                                        command.PropertyName = "MenuItemText";
                                        command.TargetObject = action.RightMenuItem;
                                        command.Execute();
                                        action.RightMenuItem.MenuItemText = selectRows[0]["menuItemText"].ToString();
                                    }
                                    if (action.RightMenuItem.Icon != selectRows[0]["image"].ToString())
                                    {
                                        command.OldValue = action.RightMenuItem.Icon;
                                        command.NewValue = selectRows[0]["image"].ToString();
                                        command.PropertyName = "Icon";
                                        command.TargetObject = action.RightMenuItem;
                                        command.Execute();
                                        action.RightMenuItem.Icon = selectRows[0]["image"].ToString();
                                    }
                                    if (action.RightMenuItem.DisplayStyle != selectRows[0]["displayStyle"].ToString())
                                    {
                                        command.OldValue = action.RightMenuItem.DisplayStyle;
                                        command.NewValue = selectRows[0]["displayStyle"].ToString();
                                        command.PropertyName = "DisplayStyle";
                                        command.TargetObject = action.RightMenuItem;
                                        command.Execute();
                                        action.RightMenuItem.DisplayStyle = selectRows[0]["displayStyle"].ToString();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // OK is reported only after all model writes have run.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 判断右键菜单表格是否发生改变
        /// </summary>
        private bool JudgeRightMenuChange(DataTable dt)
        {
            // Answers whether the table has any row added, modified or deleted since it was
            // created; GetChanges returns null when none exist, which is treated as no change.
            bool isChange = false;
            if (dt.GetChanges() == null || dt.GetChanges().Rows==null || (dt.GetChanges().Rows.Count == 0))
            {
                return isChange;
            }
            // GetChanges builds a new copy each time it is called, so the rows checked here come
            // from a fourth separate copy.
            DataRowCollection rows = dt.GetChanges().Rows;
            foreach (DataRow row in rows)
            {
                if (row.RowState == DataRowState.Added)
                {
                    isChange = true;
                }
                else if (row.RowState == DataRowState.Modified)
                {
                    isChange = true;
                }
                else if (row.RowState == DataRowState.Deleted)
                {
                    isChange = true;
                }
            }
            return isChange;
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching the model; checkbox and row edits are only ever applied in
            // btnOK_Click.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 右侧的“>”按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            // Moves the selected rows left to right: each grid row is copied into a new selectDT
            // row, and the originals are removed only after the loop so SelectedRows is not
            // altered while being enumerated.
            if (this.existList.SelectedRows != null && this.existList.SelectedRows.Count > 0)
            {
                List<DataGridViewRow> removeRows = new List<DataGridViewRow>();
                foreach (DataGridViewRow dgrow in this.existList.SelectedRows)
                {
                    DataRow row = selectDT.NewRow();
                    // Values go through ToString, so text, style and file name carry over
                    // unchanged as strings.
                    row["actionName"] = dgrow.Cells["actionNameColumn"].Value.ToString();
                    row["menuItemText"] = dgrow.Cells["menuItemTextColumn"].Value.ToString();
                    row["displayStyle"] = dgrow.Cells["displayStyleColumn"].Value.ToString();
                    row["image"] = dgrow.Cells["imageColumn"].Value.ToString();
                    selectDT.Rows.Add(row);
                    removeRows.Add(dgrow);
                }
                //删除已经保存的数据
                if (removeRows.Count > 0)
                {
                    foreach (DataGridViewRow dgrow in removeRows)
                    {
                        // Removing a bound grid row also removes its underlying existDT row.
                        this.existList.Rows.Remove(dgrow);
                    }
                }
            }
        }

        /// <summary>
        /// 右侧的“<”按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancelSelect_Click(object sender, EventArgs e)
        {
            // Mirror of btnSelect_Click, copying selected right-grid rows into existDT and then
            // removing them from the right grid.
            if (this.selectList.SelectedRows != null && this.selectList.SelectedRows.Count > 0)
            {
                List<DataGridViewRow> removeRows = new List<DataGridViewRow>();
                foreach (DataGridViewRow dgrow in this.selectList.SelectedRows)
                {
                    DataRow row = existDT.NewRow();
                    row["actionNameColumn"] = dgrow.Cells["actionName"].Value.ToString();
                    row["menuItemTextColumn"] = dgrow.Cells["menuItemText"].Value.ToString();
                    row["displayStyleColumn"] = dgrow.Cells["displayStyle"].Value.ToString();
                    row["imageColumn"] = dgrow.Cells["image"].Value.ToString();
                    existDT.Rows.Add(row);
                    removeRows.Add(dgrow);
                }
                //删除已经保存的数据
                if (removeRows.Count > 0)
                {
                    foreach (DataGridViewRow dgrow in removeRows)
                    {
                        this.selectList.Rows.Remove(dgrow);
                    }
                }
            }
        }

        /// <summary>
        /// 右侧的“>>”按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // Copies every left row to the right table, then Clear empties existDT outright; the
            // bound grid follows and no rows are left in a Deleted state.
            if (existDT != null && existDT.Rows.Count > 0)
            {
                foreach (DataRow dgrow in existDT.Rows)
                {
                    DataRow row = selectDT.NewRow();
                    row["actionName"] = dgrow["actionNameColumn"].ToString();
                    row["menuItemText"] = dgrow["menuItemTextColumn"].ToString();
                    row["displayStyle"] = dgrow["displayStyleColumn"].ToString();
                    row["image"] = dgrow["imageColumn"].ToString();
                    selectDT.Rows.Add(row);
                }
                existDT.Clear();
            }
        }

        /// <summary>
        /// 右侧的“<<”按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancelSelectAll_Click(object sender, EventArgs e)
        {
            // Mirror of btnSelectAll_Click from right to left.
            if (selectDT != null && selectDT.Rows.Count > 0)
            {
                foreach (DataRow dgrow in selectDT.Rows)
                {
                    DataRow row = existDT.NewRow();
                    row["actionNameColumn"] = dgrow["actionName"].ToString();
                    row["menuItemTextColumn"] = dgrow["menuItemText"].ToString();
                    row["displayStyleColumn"] = dgrow["displayStyle"].ToString();
                    row["imageColumn"] = dgrow["image"].ToString();
                    existDT.Rows.Add(row);
                }
                selectDT.Clear();
            }
        }
        #endregion


        #region 相关事件
        /// <summary>
        /// existList中的CellValueChanged事件
        /// </summary>
        private void existList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header row. Switching a row to Text clears its image so the
            // pair keeps the rule used at load time: Text rows never hold an icon.
            if (e.RowIndex != -1)
            {
                if (this.existList.Columns[e.ColumnIndex].Name == "displayStyleColumn")
                {
                    if (this.existList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "Text")
                    {
                        this.existList.Rows[e.RowIndex].Cells["imageColumn"].Value = "";
                    }
                }
            }
            
        }

        /// <summary>
        /// selectList中的CellValueChanged事件
        /// </summary>
        private void selectList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Same rule for the right grid, which uses the column names displayStyle and image.
            if(e.RowIndex!=-1)
            {
                if (this.selectList.Columns[e.ColumnIndex].Name == "displayStyle")
                {
                    if (this.selectList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "Text")
                    {
                        this.selectList.Rows[e.RowIndex].Cells["image"].Value = "";
                    }
                }
            }
        }

        /// <summary>
        /// existList中的CellFormatting事件
        /// </summary>
        private void existList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the displayed value is swapped for an Image; existDT keeps the file name string
            // that btnOK_Click writes back.
            if (this.existList.Columns[e.ColumnIndex].Name.Equals("imageColumn"))
            {
                if (e.Value != null)
                {
                    string fileName = e.Value.ToString();
                    e.Value = GetImage(fileName);
                }
            }
        }

        /// <summary>
        /// selectList中的CellFormatting事件
        /// </summary>
        private void selectList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Same display-time swap for the right grid's image column.
            if (this.selectList.Columns[e.ColumnIndex].Name.Equals("image"))
            {
                if (e.Value != null)
                {
                    string fileName = e.Value.ToString();
                    e.Value = GetImage(fileName);
                }
            }
        }

        /// <summary>
        /// 展示cellimage
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public Image GetImage(string path)
        {
            // Returns the Image for a file name under the Images folder, or null when no such file
            // exists. A null path skips the cache; an empty name forms the folder path itself,
            // which File.Exists reports as false, so empty cells show no picture.
            Image cached;
            if (path != null && imageCache.TryGetValue(path, out cached))
            {
                return cached;
            }
            if (!System.IO.File.Exists(Application.StartupPath + @"\Images\" + path))
            {
                return null;
            }
            Image image;
            // Image.FromFile keeps the file open while the image lives, so a Bitmap copy is made
            // and the loaded image disposed, leaving the file free and the cache owning the copy.
            using (Image loaded = Image.FromFile(Application.StartupPath + @"\Images\" + path))
            {
                image = new Bitmap(loaded);
            }
            // Only successful loads are cached; a missing file is checked again on every repaint
            // of its cell.
            imageCache[path] = image;
            return image;
        }

        /// <summary>
        /// existList中的CellDoubleClick事件
        /// </summary>
        private void existList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on the header row are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (existList.Columns[e.ColumnIndex].Name.Equals("imageColumn"))
            {
                // Text rows cannot take an image; the user is told and no picker opens.
                if(existList.Rows[e.RowIndex].Cells["displayStyleColumn"].Value.ToString()=="Text")
                {
                    MessageBox.Show("displayStyle是Text的情况下，无法选择image", "提示");
                    return;
                }

                // The picker's result is stored as the cell's file name; "(none)" becomes an empty
                // string, which GetImage shows as no picture, and a cancelled picker leaves the
                // cell unchanged.
                ImageSelectForm imageSelectForm = new ImageSelectForm();
                DialogResult result = imageSelectForm.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    if (imageSelectForm.SelectImage == "(none)")
                    {
                        existList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                        return;
                    }
                    existList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = imageSelectForm.SelectImage;
                }
            }
        }

        /// <summary>
        /// selectList中的CellDoubleClick事件
        /// </summary>
        private void selectList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Same behaviour as existList_CellDoubleClick for the right grid's image and
            // displayStyle columns.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (selectList.Columns[e.ColumnIndex].Name.Equals("image"))
            {
                if (selectList.Rows[e.RowIndex].Cells["displayStyle"].Value.ToString() == "Text")
                {
                    MessageBox.Show("displayStyle是Text的情况下，无法选择image", "提示");
                    return;
                }
                ImageSelectForm imageSelectForm = new ImageSelectForm();
                DialogResult result = imageSelectForm.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    if (imageSelectForm.SelectImage == "(none)")
                    {
                        selectList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = string.Empty;
                        return;
                    }
                    selectList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = imageSelectForm.SelectImage;
                }
            }
        }
        #endregion
    }
}
