/*
 * A three-step export wizard over a grid hosted by cdgvLayPanel. Step one (panel1) moves columns
 * between a hidden list and an ordered shown list. Step two (panel2) picks sort columns, where a
 * checked entry means ascending. Step three (panel3) picks the delimiter, and btnComplete3 then
 * asks for a path, builds a sorted copy of the grid's table with GetSortDataTable and writes it
 * with ExportToFile. Every list entry is the grid's own DataGridViewColumn object, so moving an
 * entry moves the reference, and the lists' final order sets both the export column order and the
 * sort priority.
 */
using StrategyMonitor.SMGui.CustomerControls;
using log4net;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Text;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;

namespace LuaFrameWork.SMGui.CustomerControls
{
	public partial class ExportForm : BaseParentForm
	{
        protected readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        string guid = string.Empty;
        /// <summary>
        /// InitializeComponent must run before initList, because it creates the list boxes that
        /// initList fills; cdgvLayPanel is assigned before initList for the same reason, since
        /// initList reads cdgvLayPanel.Cdgv.
        /// </summary>
        public ExportForm(CDGVLayPanel cdgvLayPanel, string guid)
		{
            this.guid = guid;

			InitializeComponent();

            this.cdgvLayPanel = cdgvLayPanel;

            initList();
		}



        /// <summary>
        /// 初始化列表
        /// </summary>
        private void initList()
        {
            // When Cdgv is null, all four lists stay empty and only their display settings are
            // applied. A name in HideList or ShowList with no matching grid column is skipped by
            // the Contains check, so stale names never reach the lists.
            if (cdgvLayPanel.Cdgv != null)
            {
                //隐藏列
                foreach (string hideColumn in cdgvLayPanel.Cdgv.HideList)
                {
                        if (cdgvLayPanel.Cdgv.Columns.Contains(hideColumn))
                        {
                            lbHideColumn.Items.Add(cdgvLayPanel.Cdgv.Columns[hideColumn]);
                        }
                }

                //显示列
                foreach (string showColumn in cdgvLayPanel.Cdgv.ShowList)
                {
                  if(cdgvLayPanel.Cdgv.Columns.Contains(showColumn))
                  {
                   lbShowColumn.Items.Add(cdgvLayPanel.Cdgv.Columns[showColumn]);
                  }
                }
               }
            // Items are column objects, so these settings make the lists show each column's
            // HeaderText while ValueMember refers to its Name.
            lbHideColumn.DisplayMember = "HeaderText";
            lbHideColumn.ValueMember = "Name";
            lbShowColumn.DisplayMember = "HeaderText";
            lbShowColumn.ValueMember = "Name";

            if (cdgvLayPanel.Cdgv != null)
            {
                foreach (string excludeName in cdgvLayPanel.Cdgv.SortExclude)
                {
                    if(cdgvLayPanel.Cdgv.Columns.Contains(excludeName))
                    {
                        lbNotSortColumns.Items.Add(cdgvLayPanel.Cdgv.Columns[excludeName]);
                    }
                }

                // SortInclude maps a column name to its initial check state, and that state
                // becomes ascending (true) or descending (false) in GetSortDataTable; the key
                // order gives the starting sort priority.
                foreach (string key in cdgvLayPanel.Cdgv.SortInclude.Keys)
                {
                    if(cdgvLayPanel.Cdgv.Columns.Contains(key))
                    {
                        clbSortColumns.Items.Add(cdgvLayPanel.Cdgv.Columns[key], cdgvLayPanel.Cdgv.SortInclude[key]);
                    }
                }
            }
            lbNotSortColumns.DisplayMember = "HeaderText";
            lbNotSortColumns.ValueMember = "Name";
            clbSortColumns.DisplayMember = "HeaderText";
            clbSortColumns.ValueMember = "Name";
        }

        /// <summary>
        /// The wizard always opens on step one with the other two steps hidden.
        /// </summary>
        void ExportForm_Load(object sender, EventArgs e)
        {
            panel1.Visible = true;
            panel2.Visible = false;
            panel3.Visible = false;
        }

        void btnNext1_Click(object sender, EventArgs e)
        {
            // Step two is placed at (5,5) each time it is shown, so it appears in the same spot as
            // step one.
            panel2.Location = new System.Drawing.Point(5, 5);
            panel2.Visible = true;
            panel1.Visible = false;
            panel3.Visible = false;
        }

        void btnNext2_Click(object sender, EventArgs e)
        {
            panel3.Location = new System.Drawing.Point(5, 5);
            panel3.Visible = true;
            panel1.Visible = false;
            panel2.Visible = false;
        }

        void btnCancel1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Going back to step one needs no repositioning, because this code never moves panel1.
        /// </summary>
        void btnPre2_Click(object sender, EventArgs e)
        {
            panel1.Visible = true;
            panel2.Visible = false;
            panel3.Visible = false;
        }

        void btnPre3_Click(object sender, EventArgs e)
        {
            panel2.Location = new System.Drawing.Point(5, 5);
            panel2.Visible = true;
            panel1.Visible = false;
            panel3.Visible = false;
        }

        void btnCancel2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        void btnCancel3_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 添加到显示项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnToShow_Click(object sender, EventArgs e)
        {
            // After the move, the selection stays at the same position, or steps back one place if
            // the last entry was taken. For example, with three hidden entries and index 2
            // selected, two remain, Count == index, so index 1 is selected. With index 0 selected,
            // index 0 is selected again.
            if (lbHideColumn.SelectedItem != null)
            {
                int index = lbHideColumn.SelectedIndex;
                this.lbShowColumn.Items.Add(lbHideColumn.SelectedItem);
                this.lbHideColumn.Items.Remove(lbHideColumn.SelectedItem);


                if (lbHideColumn.Items.Count > 0)
                {
                    if (lbHideColumn.Items.Count == index)
                    {
                        lbHideColumn.SetSelected(index - 1, true);
                    }
                    else
                    {
                        lbHideColumn.SetSelected(index, true);
                    }
                }
            }
        }

        void btnToHide_Click(object sender, EventArgs e)
        {   
            // Count > 1 means at least one column always stays in the shown list, so the export
            // header is never empty. Because one entry always remains after the removal, no Count
            // > 0 check is needed before reselecting.
            if (lbShowColumn.SelectedItem != null && 
                lbShowColumn.Items.Count > 1)
            {
                int index = lbShowColumn.SelectedIndex;
                this.lbHideColumn.Items.Add(lbShowColumn.SelectedItem);
                this.lbShowColumn.Items.Remove(lbShowColumn.SelectedItem);

                if (lbShowColumn.Items.Count == index)
                {
                    lbShowColumn.SetSelected(index - 1, true);
                }
                else
                {
                    lbShowColumn.SetSelected(index, true);
                }
            }
        }

        /// <summary>
        /// The hidden entries are appended after the shown ones in their current order, and only
        /// then is the source list cleared.
        /// </summary>
        void btnAllToShow_Click(object sender, EventArgs e)
        {
            this.lbShowColumn.Items.AddRange(lbHideColumn.Items);

            this.lbHideColumn.Items.Clear();
        }

        /// <summary>
        /// Every shown column except the first is moved to the hidden list. For example, with shown
        /// [A,B,C] and hidden [D], the AddRange gives hidden [D,A,B,C]. The first column is then
        /// put back, leaving shown [A] and hidden [D,B,C].
        /// </summary>
        void btnAllToHide_Click(object sender, EventArgs e)
        {
            if (lbShowColumn.Items.Count > 1)
            {
                object firstColumn = lbShowColumn.Items[0];
                this.lbHideColumn.Items.AddRange(lbShowColumn.Items);
                this.lbShowColumn.Items.Clear();

                lbShowColumn.Items.Add(firstColumn);
                lbHideColumn.Items.Remove(firstColumn);
            }
        }

        /// <summary>
        /// The selected entry is inserted one place higher, which pushes the original copy to index
        /// + 1, and that copy is then removed. For example, with [A,B,C] and index 2 selected, the
        /// insert gives [A,C,B,C], RemoveAt(3) gives [A,C,B], and index 1 is selected.
        /// </summary>
        void btnUp_Click(object sender, EventArgs e)
        {
            if (lbShowColumn.SelectedIndex > 0)
            {
                int index = lbShowColumn.SelectedIndex;

                lbShowColumn.Items.Insert(index - 1, lbShowColumn.SelectedItem);
                lbShowColumn.Items.RemoveAt(index + 1);
                lbShowColumn.SetSelected(index - 1, true);
            }
        }

        /// <summary>
        /// The condition excludes both the last entry and having no selection (-1). The copy is
        /// inserted two places down before the original is removed. For example, with [A,B,C] and
        /// index 0 selected, the insert at 2 gives [A,B,A,C], RemoveAt(0) gives [B,A,C], and index
        /// 1 is selected.
        /// </summary>
        void btnDown_Click(object sender, EventArgs e)
        {
            if (lbShowColumn.SelectedIndex < lbShowColumn.Items.Count - 1 && lbShowColumn.SelectedIndex >= 0)
            {
                int index = lbShowColumn.SelectedIndex;

                lbShowColumn.Items.Insert(index + 2, lbShowColumn.SelectedItem);
                lbShowColumn.Items.RemoveAt(index);
                lbShowColumn.SetSelected(index + 1, true);
            }
        }

        void btnToSort_Click(object sender, EventArgs e)
        {
            if (lbNotSortColumns.SelectedItem != null)
            {
                int index = lbNotSortColumns.SelectedIndex;
                // A newly added sort column starts unchecked, so it sorts descending until the
                // user checks it.
                this.clbSortColumns.Items.Add(lbNotSortColumns.SelectedItem, false);
                this.lbNotSortColumns.Items.Remove(lbNotSortColumns.SelectedItem);

                if (lbNotSortColumns.Items.Count > 0)
                {
                    if (lbNotSortColumns.Items.Count == index)
                    {
                        lbNotSortColumns.SetSelected(index - 1, true);
                    }
                    else
                    {
                        lbNotSortColumns.SetSelected(index, true);
                    }
                }
            }
        }

        /// <summary>
        /// The entry goes back to the plain list without its check state. If it is added to the
        /// sort list again, it comes back unchecked.
        /// </summary>
        void btnToNotSort_Click(object sender, EventArgs e)
        {
            if (clbSortColumns.SelectedItem != null)
            {
                int index = clbSortColumns.SelectedIndex;

                this.lbNotSortColumns.Items.Add(clbSortColumns.SelectedItem);
                this.clbSortColumns.Items.Remove(clbSortColumns.SelectedItem);

                if (clbSortColumns.Items.Count > 0)
                {
                    if (clbSortColumns.Items.Count == index)
                    {
                        clbSortColumns.SetSelected(index - 1, true);
                    }
                    else
                    {
                        clbSortColumns.SetSelected(index, true);
                    }
                }
            }
        }

        /// <summary>
        /// AddRange with no check argument adds every moved column unchecked, so all of them sort
        /// descending.
        /// </summary>
        void btnAllToSort_Click(object sender, EventArgs e)
        {
            this.clbSortColumns.Items.AddRange(lbNotSortColumns.Items);

            this.lbNotSortColumns.Items.Clear();
        }

        void btnAllToNotSort_Click(object sender, EventArgs e)
        {
            lbNotSortColumns.Items.AddRange(clbSortColumns.Items);

            this.clbSortColumns.Items.Clear();
        }

        /// <summary>
        /// Same insert-then-remove reordering as btnUp_Click, applied to the sort list, where
        /// position sets sort priority.
        /// </summary>
        void btnUp2_Click(object sender, EventArgs e)
        {
            if (clbSortColumns.SelectedIndex > 0)
            {
                int index = clbSortColumns.SelectedIndex;

                clbSortColumns.Items.Insert(index - 1, clbSortColumns.SelectedItem);
                clbSortColumns.Items.RemoveAt(index + 1);
                clbSortColumns.SetSelected(index - 1, true);
            }
        }

        /// <summary>
        /// Same reordering as btnDown_Click, applied to the sort list.
        /// </summary>
        void btnDown2_Click(object sender, EventArgs e)
        {
            if (clbSortColumns.SelectedIndex < clbSortColumns.Items.Count - 1 && clbSortColumns.SelectedIndex >= 0)
            {
                int index = clbSortColumns.SelectedIndex;

                clbSortColumns.Items.Insert(index + 2, clbSortColumns.SelectedItem);
                clbSortColumns.Items.RemoveAt(index);
                clbSortColumns.SetSelected(index + 1, true);
            }
        }
        /// <summary>
        /// The sorted table is built before the dialog is shown. The form closes whether or not a
        /// file is chosen, and the copy is cleared either way.
        /// </summary>
        void btnComplete3_Click(object sender, EventArgs e)
        {
            DataTable dt = GetSortDataTable();
            string fileName = string.Empty;
            //设置保存文件的名称 
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = "NewFile";
            //设置文件类型
            sfd.Filter = "csv files (*.txt)|*.txt|All files (*.*)|*.*";
            //设置默认文件类型显示顺序
            sfd.FilterIndex = 1;
            //保存对话框是否记忆上次打开的目录
            sfd.RestoreDirectory = true;
            sfd.CheckFileExists = false;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                string localFilePath = sfd.FileName.ToString(); //获得文件路径 
                fileName = localFilePath;
                ExportToFile(dt, fileName);
            }

            dt.Clear();
            this.Close();
        }

        /// <summary>
        /// Builds a DataView sort expression from the sort list in order, so the first entry has
        /// the highest priority. Only columns present in TableInformation.HeadName are used. A
        /// column whose ColumnDataType is "number" is sorted on its companion column colName +
        /// "_number". For example, Price (number, checked) followed by Name (unchecked) gives
        /// "Price_number ASC,Name DESC,", and the trailing comma is then cut off. If the list is
        /// empty, no sort is set and the rows keep their view order. Setting Sort on dt.DefaultView
        /// also changes the default view of the table that GetTableSource returned, and ToTable
        /// copies the rows in view order.
        /// </summary>
        private DataTable GetSortDataTable()
        {
            DataTable dt = cdgvLayPanel.Cdgv.GetTableSource();
            DataView dv = dt.DefaultView;
            StringBuilder filterStringBuilder = new StringBuilder();
            foreach (object obj in clbSortColumns.Items)
            {
                string colName = (obj as DataGridViewColumn).Name;

                if (cdgvLayPanel.Cdgv.TableInformation.HeadName.ContainsKey(colName))
                {
                    if (cdgvLayPanel.Cdgv.TableInformation.HeadName[colName].ColumnDataType == "number")
                    {
                        if(clbSortColumns.CheckedItems.Contains(obj))
                        {
                            filterStringBuilder.Append(colName + "_number ASC,");
                        }
                        else
                        {
                            filterStringBuilder.Append(colName + "_number DESC,");
                        }
                    }
                    else
                    {
                        if (clbSortColumns.CheckedItems.Contains(obj))
                        {
                            filterStringBuilder.Append(colName + " ASC,");
                        }
                        else
                        {
                            filterStringBuilder.Append(colName + " DESC,");
                        }
                    }
                }
            }
            if (filterStringBuilder.Length > 0)
            {
                string sortString = filterStringBuilder.ToString().Substring(0, filterStringBuilder.ToString().Length - 1);
                dv.Sort = sortString;
            }
            return dv.ToTable();
        }

        /// <summary>
        /// 导出数据到txt文本
        /// </summary>
        /// <param name="sourceDT">需要导出的dt</param>
        /// <param name="exportFileName">导出的文件名</param>
        /// <returns>文件名为空或旧文件无法删除时返回false，否则返回true</returns>
        public bool ExportToFile(DataTable sourceDT, string exportFileName)
        {
            #region 检测参数合法性
            StringBuilder tempBuilder = new StringBuilder();
            List<string> tempRowNameList = new List<string>();

            if (exportFileName == null || exportFileName.Length == 0)
            {
                return false;
            }

            // The old file is deleted first because the FileStream below uses FileMode.CreateNew,
            // which fails if the file already exists.
            if (File.Exists(exportFileName))
            {
                try
                {
                    File.Delete(exportFileName);
                }
                catch (Exception e)
                {
                    BaseMessageBox.Show(e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            #endregion

            try
            {
                // Encoding.Default writes the text in the system's default encoding.
                using (StreamWriter fs = new StreamWriter(new FileStream(exportFileName, FileMode.CreateNew), Encoding.Default))
                {
                    #region 组合列头
                    // The delimiter is read from the step-three radio buttons when the export
                    // runs.
                    string delimiter = GetDelimiter();
                    tempBuilder.Remove(0, tempBuilder.Length);
                    // The header follows the shown list's order. Each exported column is also made
                    // visible on the grid, and its Name is saved in tempRowNameList so data rows
                    // use the same column order as the header.
                    foreach (object obj in lbShowColumn.Items)
                    {
                        (obj as DataGridViewColumn).Visible = true;
                        string colName = (obj as DataGridViewColumn).Name;
                        string headText = (obj as DataGridViewColumn).HeaderText;
                        tempBuilder.Append(headText);
                        tempBuilder.Append(delimiter);
                        tempRowNameList.Add(colName);
                    }                
                    // Cuts off the trailing delimiter. Using delimiter.Length makes this work for
                    // multi-character delimiters too: "Code,Price," becomes "Code,Price".
                    tempBuilder.Remove(tempBuilder.Length - delimiter.Length, delimiter.Length);
                    fs.WriteLine(tempBuilder.ToString());
                    #endregion

                    #region 组合数据行
                    if (sourceDT != null && sourceDT.Rows != null && sourceDT.Rows.Count > 0)
                    {
                        foreach (DataRow dr in sourceDT.Rows)
                        {

                            tempBuilder.Remove(0, tempBuilder.Length);
                            foreach (string str in tempRowNameList)
                            {
                                // Values are looked up by column Name in the sorted table. DBNull
                                // values become empty text, because DBNull.ToString returns an
                                // empty string.
                                tempBuilder.Append(dr[str] != null ? dr[str].ToString() : "");
                                tempBuilder.Append(delimiter);
                            }

                            tempBuilder.Remove(tempBuilder.Length - delimiter.Length, delimiter.Length);
                            fs.WriteLine(tempBuilder.ToString());
                        }
                    }
                    #endregion

                    #region 添加统计
                    // Visible rows of the statistics grid are added after the data rows, with
                    // cells read by the same column names in the same order.
                    if (cdgvLayPanel.StatisticsCDGV != null && cdgvLayPanel.StatisticsCDGV.Rows != null && cdgvLayPanel.StatisticsCDGV.Rows.Count > 0)
                    {
                        foreach (DataGridViewRow dr in cdgvLayPanel.StatisticsCDGV.Rows)
                        {
                            if (dr.Visible)
                            {
                                tempBuilder.Remove(0, tempBuilder.Length);
                                foreach (string str in tempRowNameList)
                                {
                                    tempBuilder.Append(dr.Cells[str].Value != null ? dr.Cells[str].Value.ToString() : "");
                                    tempBuilder.Append(delimiter);
                                }

                                tempBuilder.Remove(tempBuilder.Length - delimiter.Length, delimiter.Length);
                                fs.WriteLine(tempBuilder.ToString());
                            }
                        }
                    #endregion
                    }

                    fs.Flush();
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                BaseMessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Write errors are shown to the user, and the method still returns true.
                return true;
            }
            return true;
        }

        /// <summary>
        /// 获取分隔符
        /// </summary>
        /// <returns></returns>
        private string GetDelimiter()
        {
            // The designer checks rbComma by default. If no button were checked, the empty
            // delimiter would join the fields with no separator, and trimming the trailing
            // delimiter would then remove nothing. For rbOther, the text in txtOtherChar is used
            // exactly as typed and can be more than one character.
            string delimiter = string.Empty;
            if (rbTab.Checked)
            {
                delimiter = "\t";
            }
            else if (rbSemicolon.Checked)
            {
                delimiter = ";";
            }
            else if (rbComma.Checked)
            {
                delimiter = ",";
            }
            else if (rbSpace.Checked)
            {
                delimiter = " ";
            }
            else if (rbOther.Checked)
            {
                delimiter = txtOtherChar.Text;
            }
            return delimiter;
        }
	}
}
