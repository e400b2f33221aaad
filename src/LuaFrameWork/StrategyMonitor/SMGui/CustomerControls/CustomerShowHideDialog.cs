/*
 * Edits which columns of a grid are visible and in what order, using two list boxes that hold the
 * grid's own DataGridViewColumn objects. The dialog is built from a layer panel (main grid plus
 * statistics grid), a single grid, or a table-view dialog, and initList fills both lists from that
 * owner's HideList and ShowList. The move, reorder and reset buttons change only the list boxes,
 * so nothing reaches the grids until Submit. Submit sets visibility, rebuilds the owner's name
 * lists and, for grids, display order. It mirrors changes onto the statistics grid, writes the
 * visible column names to an INI file, and closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using StrategyMonitor.SMGui.Utils;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.Server;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using System.Reflection;

namespace StrategyMonitor.SMGui.CustomerControls
{
    public class CustomerShowHideDialog : LuaFrameWork.BaseParentForm
    {
        /// <summary>
        /// Submit stores the visible column names in this INI file, in the application's startup
        /// folder, under section TABLE_SHOWHIDE.
        /// </summary>
        private const string SMCONFIG_FILE_NAME = "SMConfigDD.ini";

        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Used to look up the system data handler. When that lookup returns null, Submit applies
        /// nothing and only closes.
        /// </summary>
        private string guid = string.Empty;

        /// <summary>
        /// Source of the default layout for btnResDefault. The table-view constructor leaves it
        /// null.
        /// </summary>
        private Common.Table tableInformation;
        private CustomerDataGridView cdgv;
        /// <summary>
        /// Set only by the layer-panel constructor; every Submit step that uses it is skipped when
        /// it is null.
        /// </summary>
        private CustomerDataGridView statisticsCDGV;
        private CustomerTableViewDialog ctvd;

        private System.ComponentModel.IContainer components = null;
        private ListBox hide;
        private ListBox show;
        private Button btnToShow;
        private Button btnToHide;
        private Button btnAllToHide;
        private Button btnAllToShow;
        private Button btnUp;
        private Button btnDown;
        private Button btnSubmit;
        private Button btnCancel;
        private Label labelHide;
        private Label labelShow;
        private Button btnResDefault;
        
        /// <summary>
        /// InitializeComponent must run before initList, because it creates the list boxes that
        /// initList fills.
        /// </summary>
        public CustomerShowHideDialog(CDGVLayPanel cdgvLayPanel, string guid)
        {
            this.guid = guid;
            this.InitializeComponent();
            this.tableInformation = cdgvLayPanel.Cdgv.TableInformation;
            this.cdgv = cdgvLayPanel.Cdgv;
            this.statisticsCDGV = cdgvLayPanel.StatisticsCDGV;
            this.initList();
        }

        public CustomerShowHideDialog(CustomerDataGridView cdgv, string guid)
        {
            this.guid = guid;
            this.InitializeComponent();
            this.tableInformation = cdgv.TableInformation;
            this.cdgv = cdgv;
            this.initList();
        }

        /// <summary>
        /// Only ctvd is set here, so btnResDefault does nothing and Submit takes only the
        /// table-view branch, without display order or INI write.
        /// </summary>
        public CustomerShowHideDialog(CustomerTableViewDialog ctvd, string guid)
        {
            this.guid = guid;
            this.InitializeComponent();
            this.ctvd = ctvd;
            this.initList();
        }

        //显示初始List
        private void initList()
        {
            // Items are the column objects looked up by name. The lists show HeaderText, while
            // Submit can set Visible and DisplayIndex on the items directly.
            if (cdgv != null)
            {
                foreach (string each in cdgv.HideList)
                {
                    hide.Items.Add(cdgv.Columns[each]);
                }
                foreach (string each in cdgv.ShowList)
                {
                    show.Items.Add(cdgv.Columns[each]);
                }
            }

            if (ctvd != null)
            {
                foreach (string each in ctvd.HideList)
                {
                    hide.Items.Add(ctvd.dgvTableView.Columns[each]);
                }
                foreach (string each in ctvd.ShowList)
                {
                    show.Items.Add(ctvd.dgvTableView.Columns[each]);
                }
            }

            hide.DisplayMember = "HeaderText";
            hide.ValueMember = "Name";

            show.DisplayMember = "HeaderText";
            show.ValueMember = "Name";

        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            // The selected item is inserted two places down before the original is removed. With
            // [A,B,C] and B selected, this gives [A,B,C,B], then [A,C,B], and B is selected at 2.
            // The guard excludes the last item and no selection.
            if (show.SelectedIndex < show.Items.Count - 1 && show.SelectedIndex >= 0)
            {
                int index = show.SelectedIndex;
                show.Items.Insert(index + 2, show.SelectedItem);
                show.Items.RemoveAt(index);
                show.SetSelected(index + 1, true);
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // The selected item is inserted one place up, then the original, now shifted to index
            // + 1, is removed. With [A,B,C] and B selected, this gives [B,A,B,C], then [B,A,C].
            if (show.SelectedIndex > 0)
            {
                int index = show.SelectedIndex;
                show.Items.Insert(index - 1, show.SelectedItem);
                show.Items.RemoveAt(index + 1);
                show.SetSelected(index - 1, true);
            }
        }

        private void btnToShow_Click(object sender, EventArgs e)
        {
            if (hide.SelectedItem != null)
            {
                // The old index is kept for reselection. If the moved item was last, the new last
                // item is selected; otherwise the item that slid into its place is.
                int index = hide.SelectedIndex;
                show.Items.Add(hide.SelectedItem);
                hide.Items.Remove(hide.SelectedItem);
                if (hide.Items.Count > 0)
                {
                    if (hide.Items.Count == index)
                    {
                        hide.SetSelected(index - 1, true);
                    }
                    else
                    {
                        hide.SetSelected(index, true);
                    }
                }
            }
        }

        private void btnToHide_Click(object sender, EventArgs e)
        {
            // The guard requires more than one visible column, so the grid always keeps at least
            // one shown, and the reselection below always has an item to pick.
            if (show.SelectedItem != null && show.Items.Count > 1)
            {
                int index = show.SelectedIndex;
                hide.Items.Add(show.SelectedItem);
                show.Items.Remove(show.SelectedItem);
                if (show.Items.Count == index)
                {
                    show.SetSelected(index - 1, true);
                }
                else
                {
                    show.SetSelected(index, true);
                }
            }
        }

        private void btnAllToShow_Click(object sender, EventArgs e)
        {
            // Hidden columns are appended after the visible ones in their hidden-list order, so
            // existing visible order is kept.
            show.Items.AddRange(hide.Items);
            hide.Items.Clear();
        }

        private void btnAllToHide_Click(object sender, EventArgs e)
        {
            if (show.Items.Count > 1)
            {
                // The first visible column is set aside and moved back after the bulk move, so
                // exactly one column stays shown.
                Object tempDgvc = show.Items[0];
                hide.Items.AddRange(show.Items);
                show.Items.Clear();
                show.Items.Add(tempDgvc);
                hide.Items.Remove(tempDgvc);
            }
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            if (BaseForm.GetSystemDataHandler(this.guid) != null)
            {
                String iniFile = Application.StartupPath + "\\" + SMCONFIG_FILE_NAME;
                string sectionName = "TABLE_SHOWHIDE";
                String keyName = String.Empty;
                String commaSepHeadName = String.Empty;
                if (cdgv != null && BaseForm.GetSystemDataHandler(this.guid).ClientMode == ClientMode.BackgroundRunL2C)
                {
                    // In BackgroundRunL2C mode the key is mode number, portfolio ID, strategy ID
                    // and table ID joined by "_".
                    keyName = (int)BaseForm.GetSystemDataHandler(this.guid).ClientMode + "_" + BaseForm.GetSystemDataHandler(this.guid).PortfolioID + "_" + BaseForm.GetSystemDataHandler(this.guid).StrategyID + "_" + cdgv.TableID;
                }
                if (cdgv != null && (BaseForm.GetSystemDataHandler(this.guid).ClientMode == ClientMode.LocalHostSMNotConnectServer || BaseForm.GetSystemDataHandler(this.guid).ClientMode == ClientMode.LocalHostSM
                    || BaseForm.GetSystemDataHandler(this.guid).ClientMode == ClientMode.LocalStrategyStudio || BaseForm.GetSystemDataHandler(this.guid).ClientMode == ClientMode.BackgroundRunVM))
                {
                    // In the local and BackgroundRunVM modes the key is mode number, strategy GUID
                    // and table ID. In any other mode keyName stays empty.
                    keyName = (int)BaseForm.GetSystemDataHandler(this.guid).ClientMode + "_" + BaseForm.GetSystemDataHandler(this.guid).StrategyGUID + "_" + cdgv.TableID;
                }

                StringBuilder sb = new StringBuilder();

                if (cdgv != null)
                {
                    // Both name lists are cleared and rebuilt from the list boxes, so they always
                    // match the dialog's final state. The statistics grid is rebuilt only for
                    // columns it also has.
                    cdgv.HideList.Clear();
                    cdgv.ShowList.Clear();
                    if (statisticsCDGV != null)
                    {
                        statisticsCDGV.HideList.Clear();
                        statisticsCDGV.ShowList.Clear();
                    }
                
                    foreach (Object each in hide.Items)
                    {
                        (each as DataGridViewColumn).Visible = false;
                        String field = (each as DataGridViewColumn).Name;
                        cdgv.HideList.Add(field);

                        //把统计窗口的属性也做改变，预留
                        if (statisticsCDGV != null && statisticsCDGV.Columns.Contains(field))
                        {
                            statisticsCDGV.Columns[field].Visible = false;
                            statisticsCDGV.HideList.Add(field);
                        }
                    }
                    foreach (Object each in show.Items)
                    {
                        (each as DataGridViewColumn).Visible = true;
                        String key = (each as DataGridViewColumn).Name;
                        cdgv.ShowList.Add(key);
                        sb.Append(key + ";");
                        //把统计窗口的属性也做改变，预留
                        if (statisticsCDGV != null && statisticsCDGV.Columns.Contains(key))
                        {
                            statisticsCDGV.Columns[key].Visible = true;
                            statisticsCDGV.ShowList.Add(key);
                        }
                    }
                    // Display order follows list order. In group row mode positions start at 1, so
                    // this loop assigns position 0 to no listed column. The statistics grid gets
                    // the same position for each column it has.
                    for (int i = 0; i < show.Items.Count; i++)
                    {
                        DataGridViewColumn dataGridViewColumn = show.Items[i] as DataGridViewColumn;
                        String field = dataGridViewColumn.Name;
                        if (cdgv.IsGroupRowMode())
                        {
                            dataGridViewColumn.DisplayIndex = i + 1;
                            if (statisticsCDGV != null && statisticsCDGV.Columns.Contains(field))
                            {
                                statisticsCDGV.Columns[field].DisplayIndex = i + 1;
                            }
                        }
                        else
                        {
                            (show.Items[i] as DataGridViewColumn).DisplayIndex = i;
                            if (statisticsCDGV != null && statisticsCDGV.Columns.Contains(field))
                            {
                                statisticsCDGV.Columns[field].DisplayIndex = i;
                            }
                        }
                    }

                    // Only visible names are saved, for example "Price;Qty;" for columns Price and
                    // Qty. Hidden names are not written, and nothing is written when the visible
                    // list is empty.
                    if (sb.Length > 0)
                    {
                        DTSTools.WritePrivateProfileString(sectionName, keyName, sb.ToString(), iniFile);
                    }
                }

                // A table-view owner only gets visibility and its name lists updated; its column
                // order and the INI file are left alone.
                if (ctvd != null)
                {
                    ctvd.HideList.Clear();
                    ctvd.ShowList.Clear();

                    foreach (Object each in hide.Items)
                    {
                        (each as DataGridViewColumn).Visible = false;
                        String field = (each as DataGridViewColumn).Name;
                        ctvd.HideList.Add(field);
                    }
                    foreach (Object each in show.Items)
                    {
                        (each as DataGridViewColumn).Visible = true;
                        String field = (each as DataGridViewColumn).Name;
                        ctvd.ShowList.Add(field);
                    }
                }
            }
            
            // Closes whether or not anything was applied.
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnResDefault_Click(object sender, EventArgs e)
        {
            // Resetting is offered only for grid owners. A HeadName with ColumnWidth 0 or less
            // starts hidden, and any positive width starts shown, in HeadName order. The grid
            // itself changes only on Submit.
            if (cdgv != null)
            {
                hide.Items.Clear();
                show.Items.Clear();
                foreach (HeadName headName in this.tableInformation.HeadName.Values)
                {
                    if (headName.ColumnWidth <= 0)
                    {
                        hide.Items.Add(cdgv.Columns[headName.Field]);
                    }
                    if (headName.ColumnWidth > 0)
                    {
                        show.Items.Add(cdgv.Columns[headName.Field]);
                    }
                }
            }
        }

        private void CustomerShowHideDialog_Load(object sender, EventArgs e)
        {
            log.Info("form load");
        }

        private void CustomerShowHideDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
        }

        #region Get and Set

        public Common.Table TableInformation
        {
            get { return tableInformation; }
            set { tableInformation = value; }
        }

        public CustomerDataGridView Cdgv
        {
            get { return cdgv; }
            set { cdgv = value; }
        }

        public CustomerDataGridView StatisticsCDGV
        {
            get { return statisticsCDGV; }
            set { statisticsCDGV = value; }
        }

        public CustomerTableViewDialog Ctvd
        {
            get { return ctvd; }
            set { ctvd = value; }
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton is Submit and CancelButton is Cancel, so Enter applies the changes and
        /// Escape discards them. Control sizes, positions and texts come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerShowHideDialog));
            this.hide = new ListBox();
            this.show = new ListBox();
            this.btnToShow = new Button();
            this.btnToHide = new Button();
            this.btnAllToHide = new Button();
            this.btnAllToShow = new Button();
            this.btnUp = new Button();
            this.btnDown = new Button();
            this.btnSubmit = new Button();
            this.btnCancel = new Button();
            this.labelHide = new Label();
            this.labelShow = new Label();
            this.btnResDefault = new Button();
            this.SuspendLayout();
            // 
            // hide
            // 
            this.hide.AccessibleDescription = null;
            this.hide.AccessibleName = null;
            resources.ApplyResources(this.hide, "hide");
            this.hide.BackgroundImage = null;
            this.hide.Font = null;
            this.hide.FormattingEnabled = true;
            this.hide.Name = "hide";
            this.hide.Tag = "";
            // 
            // show
            // 
            this.show.AccessibleDescription = null;
            this.show.AccessibleName = null;
            resources.ApplyResources(this.show, "show");
            this.show.BackgroundImage = null;
            this.show.Font = null;
            this.show.FormattingEnabled = true;
            this.show.Name = "show";
            // 
            // btnToShow
            // 
            this.btnToShow.AccessibleDescription = null;
            this.btnToShow.AccessibleName = null;
            resources.ApplyResources(this.btnToShow, "btnToShow");
            this.btnToShow.BackgroundImage = null;
            this.btnToShow.Font = null;
            this.btnToShow.Name = "btnToShow";
            this.btnToShow.UseVisualStyleBackColor = true;
            this.btnToShow.Click += new EventHandler(this.btnToShow_Click);
            // 
            // btnToHide
            // 
            this.btnToHide.AccessibleDescription = null;
            this.btnToHide.AccessibleName = null;
            resources.ApplyResources(this.btnToHide, "btnToHide");
            this.btnToHide.BackgroundImage = null;
            this.btnToHide.Font = null;
            this.btnToHide.Name = "btnToHide";
            this.btnToHide.UseVisualStyleBackColor = true;
            this.btnToHide.Click += new EventHandler(this.btnToHide_Click);
            // 
            // btnAllToHide
            // 
            this.btnAllToHide.AccessibleDescription = null;
            this.btnAllToHide.AccessibleName = null;
            resources.ApplyResources(this.btnAllToHide, "btnAllToHide");
            this.btnAllToHide.BackgroundImage = null;
            this.btnAllToHide.Font = null;
            this.btnAllToHide.Name = "btnAllToHide";
            this.btnAllToHide.UseVisualStyleBackColor = true;
            this.btnAllToHide.Click += new EventHandler(this.btnAllToHide_Click);
            // 
            // btnAllToShow
            // 
            this.btnAllToShow.AccessibleDescription = null;
            this.btnAllToShow.AccessibleName = null;
            resources.ApplyResources(this.btnAllToShow, "btnAllToShow");
            this.btnAllToShow.BackgroundImage = null;
            this.btnAllToShow.Font = null;
            this.btnAllToShow.Name = "btnAllToShow";
            this.btnAllToShow.UseVisualStyleBackColor = true;
            this.btnAllToShow.Click += new EventHandler(this.btnAllToShow_Click);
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
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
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
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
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
            this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // labelHide
            // 
            this.labelHide.AccessibleDescription = null;
            this.labelHide.AccessibleName = null;
            resources.ApplyResources(this.labelHide, "labelHide");
            this.labelHide.Font = null;
            this.labelHide.Name = "labelHide";
            // 
            // labelShow
            // 
            this.labelShow.AccessibleDescription = null;
            this.labelShow.AccessibleName = null;
            resources.ApplyResources(this.labelShow, "labelShow");
            this.labelShow.Font = null;
            this.labelShow.Name = "labelShow";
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
            this.btnResDefault.Click += new EventHandler(this.btnResDefault_Click);
            // 
            // CustomerShowHideDialog
            // 
            this.AcceptButton = this.btnSubmit;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnResDefault);
            this.Controls.Add(this.labelShow);
            this.Controls.Add(this.labelHide);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnAllToShow);
            this.Controls.Add(this.btnAllToHide);
            this.Controls.Add(this.btnToHide);
            this.Controls.Add(this.btnToShow);
            this.Controls.Add(this.show);
            this.Controls.Add(this.hide);
            this.Font = null;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerShowHideDialog";
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.CustomerShowHideDialog_Load);
            this.FormClosing += new FormClosingEventHandler(this.CustomerShowHideDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
