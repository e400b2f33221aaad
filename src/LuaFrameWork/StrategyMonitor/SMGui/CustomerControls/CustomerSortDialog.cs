/*
 * A dialog for choosing which columns a table is sorted by, in what priority and in which
 * direction. The left list, lstPreparative, holds columns not used for sorting. The right checked
 * list, clbBeReady, holds the sort columns in priority order, where checked means ascending and
 * unchecked means descending. The dialog is built for either a CustomerDataGridView or a
 * CustomerTableViewDialog, and initLstPreparative fills both lists from that owner's SortExclude
 * names and SortInclude name-to-ascending entries. The move buttons change only the lists; Submit
 * writes them back to the owner and re-sorts. For a grid it also saves a "Name:ASC;Name:DESC;"
 * string into SMConfigDD.ini. Reset default rebuilds a grid's sort state from its header metadata.
 */
using System;
using System.Text;
using System.Web;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.Utils;
using System.Collections.Generic;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using log4net;

namespace StrategyMonitor.SMGui.CustomerControls
{
    /// <summary>
    /// Summary description for CustomerSortDialog.
    /// </summary>
    public class CustomerSortDialog : BaseParentForm
    {
        /// <summary>
        /// One logger per dialog type, used only for the load and close messages.
        /// </summary>
        protected readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// SMConfigDD.ini
        /// </summary>
        private const string SMCONFIG_FILE_NAME = "SMConfigDD.ini";

        #region

        /// <summary>
        /// Set only by the grid constructor, and read only by Reset default, which itself runs only
        /// when a grid is present.
        /// </summary>
        private Table tableInformation;

        public Table TableInformation
        {
            get { return tableInformation; }
            set { tableInformation = value; }
        }

        private CustomerDataGridView cdgv;

        public CustomerDataGridView Cdgv
        {
            get { return cdgv; }
            set { cdgv = value; }
        }

        private CustomerTableViewDialog ctvd;

        public CustomerTableViewDialog Ctvd
        {
            get { return ctvd; }
            set { ctvd = value; }
        }

        /// <summary>
        /// Key passed to BaseForm.GetSystemDataHandler. If no handler is found for it, Submit only
        /// closes the dialog.
        /// </summary>
        private string guid = string.Empty;
        /// <summary>
        /// Constructor for CustomerDataGridView.
        /// </summary>
        public CustomerSortDialog(CustomerDataGridView cdgv,string guid)
        {
            this.guid = guid;
            // InitializeComponent must run before initLstPreparative, because it creates the two
            // list boxes that get filled.
            InitializeComponent();
            this.cdgv = cdgv;
            this.tableInformation = cdgv.TableInformation;
            // The lists show the owner's current in-memory sort state, not what is stored in the
            // ini file.
            initLstPreparative();
        }
        /// <summary>
        /// Constructor for FormTableView Constructor.
        /// </summary>
        public CustomerSortDialog(CustomerTableViewDialog ctvd,string guid)
        {
            this.guid = guid;
            InitializeComponent();
            this.ctvd = ctvd;
            // This constructor does not set tableInformation, so Reset default has nothing to
            // rebuild for a table-view owner.
            initLstPreparative();
        }

        #endregion

        #region Define

        /// <summary>
        /// Method for initilizing clbBeReady and lstPrepated controls.
        /// </summary>
        private void initLstPreparative()
        {
            // The list items are the DataGridViewColumn objects themselves, looked up by column
            // name, so later steps can read their Name and HeaderText.
            if (this.cdgv != null)
            {
                foreach (String key in cdgv.SortExclude)
                {
                    lstPreparative.Items.Add(cdgv.Columns[key]);
                }

                foreach (String key in cdgv.SortInclude.Keys)
                {
                    // The stored bool becomes the check state, so ascending entries appear
                    // checked.
                    clbBeReady.Items.Add(cdgv.Columns[key], cdgv.SortInclude[key]);
                }
            }

            if (this.ctvd != null)
            {
                foreach (String key in ctvd.SortExclude)
                {
                    lstPreparative.Items.Add(ctvd.dgvTableView.Columns[key]);
                }

                foreach (String key in ctvd.SortInclude.Keys)
                {
                    clbBeReady.Items.Add(ctvd.dgvTableView.Columns[key], ctvd.SortInclude[key]);
                }
            }

            // These are set after the items are added. The lists show each column's header text,
            // while Name is what gets written back.
            lstPreparative.DisplayMember = "HeaderText";
            lstPreparative.ValueMember = "Name";

            clbBeReady.DisplayMember = "HeaderText";
            clbBeReady.ValueMember = "Name";
        }

        /// <summary>
        /// Method to move selected items to right.
        /// </summary>
        private void btnToRight_Click(object sender, System.EventArgs e)
        {
            if (lstPreparative.SelectedItem != null)
            {
                // The index is saved before removal so the selection can stay in place. Example:
                // with three items, moving index 2 leaves two, so index 1 is selected. Moving
                // index 0 selects the new item 0.
                int index = lstPreparative.SelectedIndex;
                // A column moved into the sort list starts unchecked, which means descending.
                clbBeReady.Items.Add(lstPreparative.SelectedItem, false);
                lstPreparative.Items.Remove(lstPreparative.SelectedItem);
                if (lstPreparative.Items.Count > 0)
                {
                    if (lstPreparative.Items.Count == index)
                    {
                        lstPreparative.SetSelected(index - 1, true);
                    }
                    else
                    {
                        lstPreparative.SetSelected(index, true);
                    }
                }
            }
        }

        /// <summary>
        /// Method to move selected items to left.
        /// </summary>
        private void btnToLeft_Click(object sender, System.EventArgs e)
        {
            if (clbBeReady.SelectedItem != null)
            {
                int index = clbBeReady.SelectedIndex;
                // The column loses its check state when it leaves the sort list.
                lstPreparative.Items.Add(clbBeReady.SelectedItem);
                clbBeReady.Items.Remove(clbBeReady.SelectedItem);
                if (clbBeReady.Items.Count > 0)
                {
                    if (clbBeReady.Items.Count == index)
                    {
                        clbBeReady.SetSelected(index - 1, true);
                    }
                    else
                    {
                        clbBeReady.SetSelected(index, true);
                    }
                }
            }
        }

        /// <summary>
        /// Method to move all items to right.
        /// </summary>
        private void btnAllToRight_Click(object sender, System.EventArgs e)
        {
            // All moved columns arrive unchecked, which means descending.
            clbBeReady.Items.AddRange(lstPreparative.Items);
            lstPreparative.Items.Clear();
        }

        /// <summary>
        /// Method to move all items to left.
        /// </summary>
        private void btnAllToLeft_Click(object sender, System.EventArgs e)
        {
            // Clears the sort list completely. Their check states are dropped with the items.
            lstPreparative.Items.AddRange(this.clbBeReady.Items);
            this.clbBeReady.Items.Clear();
        }

        /// <summary>
        /// Method to move the HeaderName item up.
        /// </summary>
        private void btnUp_Click(object sender, System.EventArgs e)
        {
            if (clbBeReady.SelectedIndex > 0)
            {
                int index = clbBeReady.SelectedIndex;
                // Inserting first leaves two copies, and the original, now one place lower at
                // index+1, is removed. Example: moving index 2 inserts at 1 and removes the item
                // at 3.
                clbBeReady.Items.Insert(index - 1, clbBeReady.SelectedItem);
                clbBeReady.Items.RemoveAt(index + 1);

                clbBeReady.SetSelected(index - 1, true);
            }
        }

        /// <summary>
        /// Method to move the HeaderName item down.
        /// </summary>
        private void btnDown_Click(object sender, System.EventArgs e)
        {
            // Skips when nothing is selected (-1) or the last item is selected.
            if (clbBeReady.SelectedIndex < clbBeReady.Items.Count - 1 && clbBeReady.SelectedIndex >= 0)
            {
                int index = clbBeReady.SelectedIndex;
                // The copy is inserted past the next item before the original is removed, so after
                // the removal it sits at index+1. Example: from index 1 of 4, insert at 3, remove
                // 1, and the copy ends at 2.
                clbBeReady.Items.Insert(index + 2, clbBeReady.SelectedItem);
                clbBeReady.Items.RemoveAt(index);

                clbBeReady.SetSelected(index + 1, true);
            }
        }

        /// <summary>
        /// Method for cancel without submitting changes.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Nothing is written back, so the owner keeps its previous sort state.
            this.Close();
        }

        /// <summary>
        /// Method for submiting the changes.
        /// </summary>
        private void btnSubmit_Click(object sender, System.EventArgs e)
        {

            #region
            // In group-row mode the detail rows are removed before sorting and re-added at the
            // end, so the sort does not run with them in place.
            if(cdgv != null && cdgv.IsGroupRowMode())
            {
                cdgv.RemoveDetailRow();
            }
            if (BaseForm.GetSystemDataHandler(this.guid) != null)
            {
                if (cdgv != null)
                {
                    // The ini file sits in the application's startup folder.
                    string strPath = Application.StartupPath + "\\" + SMCONFIG_FILE_NAME;
                    string strSectionName = "TABLE_SORT";
                    string strKeyName = string.Empty;
                    if (BaseForm.GetSystemDataHandler(this.guid).ClientMode == ClientMode.BackgroundRunL2C)
                    {
                        // Example key shape: "<mode number>_<PortfolioID>_<StrategyID>_<TableID>".
                        // The other listed modes use StrategyGUID instead of portfolio and
                        // strategy. In any other mode the key stays empty.
                        strKeyName = (int)(BaseForm.GetSystemDataHandler(this.guid).ClientMode) + "_" + BaseForm.GetSystemDataHandler(this.guid).PortfolioID + "_" + BaseForm.GetSystemDataHandler(this.guid).StrategyID + "_" + this.cdgv.TableID;
                    }
                    else if (BaseForm.GetSystemDataHandler(this.guid).ClientMode == ClientMode.LocalHostSMNotConnectServer
                            || BaseForm.GetSystemDataHandler(this.guid).ClientMode == ClientMode.LocalHostSM
                            || BaseForm.GetSystemDataHandler(this.guid).ClientMode == ClientMode.LocalStrategyStudio
                            || BaseForm.GetSystemDataHandler(this.guid).ClientMode == ClientMode.BackgroundRunVM)
                    {
                        strKeyName = (int)(BaseForm.GetSystemDataHandler(this.guid).ClientMode) + "_" + BaseForm.GetSystemDataHandler(this.guid).StrategyGUID + "_" + this.cdgv.TableID;
                    }
                    StringBuilder bdOutput = new StringBuilder();
                    // Rebuilt in the list's order, so list position gives sort priority.
                    cdgv.SortInclude.Clear();
                    foreach (Object obj in clbBeReady.Items)
                    {
                        if (clbBeReady.CheckedItems.Contains(obj))
                        {
                            cdgv.SortInclude.Add((obj as DataGridViewColumn).Name, true);
                            bdOutput.Append(((DataGridViewColumn)obj).Name + ":ASC;");
                        }
                        else
                        {
                            cdgv.SortInclude.Add((obj as DataGridViewColumn).Name, false);
                            bdOutput.Append(((DataGridViewColumn)obj).Name + ":DESC;");
                        }
                    }
                    // Every column left in the left list is recorded as excluded.
                    cdgv.SortExclude.Clear();
                    foreach (Object obj in lstPreparative.Items)
                    {
                        cdgv.SortExclude.Add((obj as DataGridViewColumn).Name);
                    }

                    // When the sort list is empty, the collections are updated but the grid is not
                    // re-sorted and nothing is saved.
                    if (bdOutput.Length > 0)
                    {
                        //必须重新排序
                        if (cdgv.isSortByKey())
                        {
                            // Grids that sort by key use UpdateSort; the other grids use group-row
                            // sorting.
                            cdgv.UpdateSort();
                        }
                        else
                        {
                            //指标页面走这里
                            cdgv.GroupRowModeSort();
                        }
                        // Stores the sort string under section TABLE_SORT and the key built above.
                        // Re-sorting happens first, so the save follows the new order being
                        // applied.
                        DTSTools.WritePrivateProfileString(strSectionName, strKeyName, bdOutput.ToString(), strPath);
                    }
                }
                //tableview页面处理
                //保存在内存的sortInclude和sortExclude
                if (this.ctvd != null)
                {
                    this.ctvd.SortInclude.Clear();
                    foreach (Object obj in clbBeReady.Items)
                    {
                        if (clbBeReady.CheckedItems.Contains(obj))
                        {
                            // DataGridView.Sort orders by one column per call, so the rows end up
                            // ordered by the last column in the list.
                            this.ctvd.dgvTableView.Sort((DataGridViewColumn)obj, ListSortDirection.Ascending);
                            this.ctvd.SortInclude.Add((obj as DataGridViewColumn).Name, true);
                        }
                        else
                        {
                            this.ctvd.dgvTableView.Sort((DataGridViewColumn)obj, ListSortDirection.Descending);
                            this.ctvd.SortInclude.Add((obj as DataGridViewColumn).Name, false);
                        }
                    }
                    this.ctvd.SortExclude.Clear();
                    foreach (Object obj in lstPreparative.Items)
                    {
                        this.ctvd.SortExclude.Add((obj as DataGridViewColumn).Name);
                    }
                }
                // Puts back the detail rows removed at the start of the submit.
                if (cdgv != null && cdgv.IsGroupRowMode())
                {
                    this.cdgv.AddDetailRows();
                }
            }
            // The dialog closes whether or not a handler was found.
            this.Close();
            #endregion
        }

        /// <summary>
        /// Method for reset defaults.
        /// </summary>
        private void btnResDefault_Click(object sender, EventArgs e)
        {
            #region

            //Reset the all clbBeReady items
            if (cdgv != null)
            {
                //先清零重排序的内容(因为Reset方法未刷新缓存),再重新读取
                cdgv.SortInclude.Clear();
                // The grid's collections are cleared and refilled here directly. Closing with
                // Cancel afterwards keeps the reset values, though the grid is not re-sorted and
                // the ini file is not written.
                cdgv.SortExclude.Clear();

                lstPreparative.Items.Clear();
                clbBeReady.Items.Clear();
                bool isSort = false;
                List<HeadName> hn_Sort = new List<HeadName>();
                List<HeadName> hn_notSort = new List<HeadName>();
                foreach (HeadName hn in tableInformation.HeadName.Values)
                {
                    // Headers with a positive SortIndex come first, ordered by
                    // HeadNameSortIndexCompare, followed by the remaining headers in dictionary
                    // order.
                    if (hn.SortIndex > 0)
                        hn_Sort.Add(hn);
                    else
                        hn_notSort.Add(hn);
                }
                hn_Sort.Sort(new HeadNameSortIndexCompare());

                foreach (HeadName hn in hn_notSort)
                {
                    hn_Sort.Add(hn);
                }

                // If any header has Sort other than -1, the Sort field decides every header: 1
                // includes it, 0 excludes it, and any other value leaves it out of both lists.
                // Otherwise key headers are included and all others excluded.
                foreach (HeadName hn in hn_Sort)
                {
                    if (hn.Sort != -1)
                    {
                        isSort = true;
                        break;
                    }
                }
                foreach (HeadName hn in hn_Sort)
                {
                    // Headers flagged NotSort appear in neither list.
                    if (!hn.NotSort)
                    {
                        if (isSort)
                        {
                            if (hn.Sort == 1)
                            {
                                // A SortType of "desc" in any letter case gives descending
                                // (false). A null or any other SortType gives ascending.
                                if (hn.SortType != null && hn.SortType.ToUpper() == "DESC")
                                {
                                    cdgv.SortInclude.Add(hn.Field, false);
                                }
                                else
                                {
                                    cdgv.SortInclude.Add(hn.Field, true);
                                }
                            }
                            else if (hn.Sort == 0)
                            {
                                cdgv.SortExclude.Add(hn.Field);
                            }
                        }
                        else
                        {
                            if (hn.Key)
                            {
                                if (hn.SortType != null && hn.SortType.ToUpper() == "DESC")
                                {
                                    cdgv.SortInclude.Add(hn.Field, false);
                                }
                                else
                                {
                                    cdgv.SortInclude.Add(hn.Field, true);
                                }
                            }
                            else
                            {
                                cdgv.SortExclude.Add(hn.Field);
                            }
                        }
                    }
                }
                // Repopulates both lists from the rebuilt collections, using tableInformation
                // fields as column names.
                initLstPreparative();
            }
            #endregion
        }

        // logging
        private void CustomerSortDialog_Load(object sender, EventArgs e)
        {
            // Logs only; no state is loaded here.
            log.Info("form load");
        }

        private void CustomerSortDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
            }
            finally
            {
                if (disposing && components != null)
                    components.Dispose();

                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Sort columns in priority order, where checked means ascending. CheckOnClick lets a
        /// single click toggle the direction.
        /// </summary>
        private System.Windows.Forms.CheckedListBox clbBeReady;
        /// <summary>
        /// Columns not used for sorting; these carry no direction.
        /// </summary>
        private System.Windows.Forms.ListBox lstPreparative;
        private System.Windows.Forms.Button btnToRight;
        private System.Windows.Forms.Button btnToLeft;
        private System.Windows.Forms.Button btnAllToRight;
        private System.Windows.Forms.Button btnAllToLeft;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Label lblLeft;
        private System.Windows.Forms.Label lblRight;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnResDefault;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerSortDialog));
            this.clbBeReady = new System.Windows.Forms.CheckedListBox();
            this.lstPreparative = new System.Windows.Forms.ListBox();
            this.btnToRight = new System.Windows.Forms.Button();
            this.btnToLeft = new System.Windows.Forms.Button();
            this.btnAllToRight = new System.Windows.Forms.Button();
            this.btnAllToLeft = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.lblLeft = new System.Windows.Forms.Label();
            this.lblRight = new System.Windows.Forms.Label();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnResDefault = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // clbBeReady
            //
            this.clbBeReady.AccessibleDescription = null;
            this.clbBeReady.AccessibleName = null;
            resources.ApplyResources(this.clbBeReady, "clbBeReady");
            this.clbBeReady.BackgroundImage = null;
            this.clbBeReady.CheckOnClick = true;
            this.clbBeReady.Font = null;
            this.clbBeReady.FormattingEnabled = true;
            this.clbBeReady.Name = "clbBeReady";
            //
            // lstPreparative
            //
            this.lstPreparative.AccessibleDescription = null;
            this.lstPreparative.AccessibleName = null;
            resources.ApplyResources(this.lstPreparative, "lstPreparative");
            this.lstPreparative.BackgroundImage = null;
            this.lstPreparative.Font = null;
            this.lstPreparative.FormattingEnabled = true;
            this.lstPreparative.Name = "lstPreparative";
            //
            // btnToRight
            //
            this.btnToRight.AccessibleDescription = null;
            this.btnToRight.AccessibleName = null;
            resources.ApplyResources(this.btnToRight, "btnToRight");
            this.btnToRight.BackgroundImage = null;
            this.btnToRight.Font = null;
            this.btnToRight.Name = "btnToRight";
            this.btnToRight.UseVisualStyleBackColor = true;
            this.btnToRight.Click += new System.EventHandler(this.btnToRight_Click);
            //
            // btnToLeft
            //
            this.btnToLeft.AccessibleDescription = null;
            this.btnToLeft.AccessibleName = null;
            resources.ApplyResources(this.btnToLeft, "btnToLeft");
            this.btnToLeft.BackgroundImage = null;
            this.btnToLeft.Font = null;
            this.btnToLeft.Name = "btnToLeft";
            this.btnToLeft.UseVisualStyleBackColor = true;
            this.btnToLeft.Click += new System.EventHandler(this.btnToLeft_Click);
            //
            // btnAllToRight
            //
            this.btnAllToRight.AccessibleDescription = null;
            this.btnAllToRight.AccessibleName = null;
            resources.ApplyResources(this.btnAllToRight, "btnAllToRight");
            this.btnAllToRight.BackgroundImage = null;
            this.btnAllToRight.Font = null;
            this.btnAllToRight.Name = "btnAllToRight";
            this.btnAllToRight.UseVisualStyleBackColor = true;
            this.btnAllToRight.Click += new System.EventHandler(this.btnAllToRight_Click);
            //
            // btnAllToLeft
            //
            this.btnAllToLeft.AccessibleDescription = null;
            this.btnAllToLeft.AccessibleName = null;
            resources.ApplyResources(this.btnAllToLeft, "btnAllToLeft");
            this.btnAllToLeft.BackgroundImage = null;
            this.btnAllToLeft.Font = null;
            this.btnAllToLeft.Name = "btnAllToLeft";
            this.btnAllToLeft.UseVisualStyleBackColor = true;
            this.btnAllToLeft.Click += new System.EventHandler(this.btnAllToLeft_Click);
            //
            // btnUp
            //
            this.btnUp.AccessibleDescription = null;
            this.btnUp.AccessibleName = null;
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.BackgroundImage = null;
            this.btnUp.Font = null;
            this.btnUp.Name = "btnUp";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            //
            // btnDown
            //
            this.btnDown.AccessibleDescription = null;
            this.btnDown.AccessibleName = null;
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.BackgroundImage = null;
            this.btnDown.Font = null;
            this.btnDown.Name = "btnDown";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            //
            // lblLeft
            //
            this.lblLeft.AccessibleDescription = null;
            this.lblLeft.AccessibleName = null;
            resources.ApplyResources(this.lblLeft, "lblLeft");
            this.lblLeft.Font = null;
            this.lblLeft.Name = "lblLeft";
            //
            // lblRight
            //
            this.lblRight.AccessibleDescription = null;
            this.lblRight.AccessibleName = null;
            resources.ApplyResources(this.lblRight, "lblRight");
            this.lblRight.Font = null;
            this.lblRight.Name = "lblRight";
            //
            // btnSubmit
            //
            this.btnSubmit.AccessibleDescription = null;
            this.btnSubmit.AccessibleName = null;
            resources.ApplyResources(this.btnSubmit, "btnSubmit");
            this.btnSubmit.BackgroundImage = null;
            this.btnSubmit.Font = null;
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            //
            // btnCancel
            //
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // btnResDefault
            //
            this.btnResDefault.AccessibleDescription = null;
            this.btnResDefault.AccessibleName = null;
            resources.ApplyResources(this.btnResDefault, "btnResDefault");
            this.btnResDefault.BackgroundImage = null;
            this.btnResDefault.Font = null;
            this.btnResDefault.Name = "btnResDefault";
            this.btnResDefault.UseVisualStyleBackColor = true;
            this.btnResDefault.Click += new System.EventHandler(this.btnResDefault_Click);
            //
            // CustomerSortDialog
            //
            this.AcceptButton = this.btnSubmit;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnResDefault);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.lblRight);
            this.Controls.Add(this.lblLeft);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnAllToLeft);
            this.Controls.Add(this.btnAllToRight);
            this.Controls.Add(this.btnToLeft);
            this.Controls.Add(this.btnToRight);
            this.Controls.Add(this.lstPreparative);
            this.Controls.Add(this.clbBeReady);
            this.Font = null;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerSortDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.CustomerSortDialog_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomerSortDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
