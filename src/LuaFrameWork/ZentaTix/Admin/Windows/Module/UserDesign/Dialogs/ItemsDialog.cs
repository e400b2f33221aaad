/*
 * Edits a SelectItemCollection in a grid bound to a DataTable. Setting DataSource stores the
 * collection, and Load rebuilds the table from it and binds it, with each row's state restored
 * from its item's ItemState. Reading DataSource turns the bound table's rows back into items and
 * maps row states back to ItemState, including rows the user deleted. While editing, ItemValue
 * must be a positive integer that no other row already uses; the OK button checks for duplicates
 * again across all non-deleted rows before closing with DialogResult.OK. The m_AfterDeleted flag
 * lets the delete button skip the row validation that its own removal triggers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZentaTix.Admin.Windows.Module.UserDesign.Controls;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using ZentaTix.Windows.Framework.Common;
using System.Reflection;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Dialogs
{
    public partial class ItemsDialog : DialogBaseForm
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);  

        /// <summary>
        /// Rebuilt by BuildSource each time, so the grid must be rebound after the list changes.
        /// </summary>
        private DataTable dt = new DataTable();
        /// <summary>
        /// Holds the very collection passed to the DataSource setter, not a copy, so ReturnItems
        /// clearing and refilling it also changes the caller's object.
        /// </summary>
        private SelectItemCollection m_List = new SelectItemCollection();

        #region Constructors

        public ItemsDialog()
        {
            InitializeComponent();
        }
        #endregion
        
        #region Properties

        /// <summary>
        /// Reading rebuilds m_List from the grid's current rows, so it must not be read before Load
        /// has bound the grid.
        /// </summary>
        public SelectItemCollection DataSource
        {
            get         
            {
                ReturnItems();
                return m_List; 
            }
            set
            {
                m_List = value;
                // Load calls BuildSource again before binding, so the table built here is replaced
                // rather than bound; what carries over to Load is m_List.
                BuildSource();
            } 
        }

        #endregion

        #region Events

        private void ItemsDialog_Load(object sender, EventArgs e)
        {
            // Binding this new dt is what makes dgvItems.DataSource and dt the same table, which
            // ReturnItems and the duplicate check both depend on.
            BuildSource();
            this.dgvItems.DataSource = dt;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Row states are restored from each item's ItemState, so DataTable change tracking matches
        /// what was passed in.
        /// </summary>
        public void BuildSource()
        {
            dt = new DataTable();
            // Column names differ in case from the indexers used below; DataTable lookup is
            // case-insensitive, so both resolve.
            dt.Columns.Add("itemID", typeof(int));
            dt.Columns.Add("itemValue", typeof(int));
            dt.Columns.Add("itemText", typeof(string));
            dt.Columns.Add("isValid", typeof(bool));
            dt.Columns.Add("FieldID", typeof(int));
            // FieldState is defined but never filled, so it stays null in every row.
            dt.Columns.Add("FieldState", typeof(ItemStates));

            // Items are written in collection order, so row order in the grid matches the order of
            // m_List.
            foreach (SelectItem item in m_List)
            {
                DataRow row = dt.NewRow();
                row["ItemID"] = item.ItemID;
                row["ItemValue"] = item.ItemValue;
                row["ItemText"] = item.ItemText;
                row["isValid"] = item.IsValid;
                row["FieldID"] = item.FieldID;
                dt.Rows.Add(row);

                // Accepting first gives the row an Unchanged baseline; SetModified and SetAdded
                // only work from that state, and Delete then marks it Deleted rather than removing
                // it.
                row.AcceptChanges();

                // Example: an item with ItemState.Edit becomes a Modified row, and ReturnItems
                // maps Modified back to Edit, so an untouched item keeps its state through the
                // dialog.
                if (item.ItemState == ItemStates.Edit)
                {
                    row.SetModified();
                }
                else if (item.ItemState == ItemStates.New)
                {
                    row.SetAdded();
                }
                else if (item.ItemState == ItemStates.Delete)
                {
                    // Deleted rows are hidden from the bound grid but stay in the table's Rows,
                    // which is how ReturnItems later returns them as Delete items.
                    row.Delete();
                }
                else
                {
                    // Any other state, including Null, leaves the row Unchanged, which ReturnItems
                    // reads back as ItemStates.Null.
                    row.AcceptChanges();
                }
            }
        }

        /// <summary>
        ///检查数据源是否有重复ItemValue变量
        /// </summary>
        private ReturnValue CheckDataSourceHasDuplicateVarible()
        {
            // Compares every pair of rows i < k, skipping Deleted rows because their current
            // values can't be read, and compares ItemValue as trimmed text. Example: rows holding
            // 3, 5, 3 match at i = 0 and k = 2, and the result carries row 0's values.
            ReturnValue returnVal = new ReturnValue();
            if (dt != null)
            {
                int count = dt.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    if (dt.Rows[i].RowState != DataRowState.Deleted)
                    {
                        for (int k = i + 1; k < count; k++)
                        {
                            if (dt.Rows[k].RowState != DataRowState.Deleted)
                            {
                                if (dt.Rows[i]["ItemValue"].ToString().Trim() == dt.Rows[k]["ItemValue"].ToString().Trim())
                                {
                                    returnVal.HasDuplicate = true;
                                    // Only the first matching pair is reported; any further
                                    // duplicates show up on the next OK click.
                                    returnVal.CntselectItem = new SelectItem { ItemValue = Convert.ToInt32(dt.Rows[i]["ItemValue"]), ItemID = Convert.ToInt32(dt.Rows[i]["ItemID"]), ItemText = dt.Rows[i]["ItemText"].ToString() };
                                    return returnVal;
                                }
                            }
                        }
                    }
                }
            }
            returnVal.HasDuplicate = false;
            return returnVal;
        }



        /// <summary>
        /// Clears and refills the same m_List instance, so callers holding that collection see it
        /// change.
        /// </summary>
        private void ReturnItems()
        {
            m_List.Clear();

            // Reads the table bound to the grid, which holds the user's edits; dt refers to a
            // different table if BuildSource has run since Load.
            foreach (DataRow row in ((DataTable)dgvItems.DataSource).Rows)
            {
                SelectItem item = new SelectItem();

                // The reverse of BuildSource's mapping: Unchanged and any other state fall to
                // ItemStates.Null.
                switch (row.RowState)
                {
                    case DataRowState.Added:
                        item.ItemState = ItemStates.New;
                        break;
                    case DataRowState.Modified:
                        item.ItemState = ItemStates.Edit;
                        break;
                    case DataRowState.Deleted:
                        item.ItemState = ItemStates.Delete;
                        break;
                    default:
                        item.ItemState = ItemStates.Null;
                        break;
                }

                if (item.ItemState == ItemStates.Delete)
                {
                    // A deleted row's current values can't be read; only its original ItemID is
                    // kept.
                    item.ItemID = (int)row["itemid", DataRowVersion.Original];
                }
                else
                {
                    // New grid rows may leave cells empty; DBNull fields keep the SelectItem
                    // defaults.
                    if (row["ItemID"] != System.DBNull.Value)
                    {
                        item.ItemID = (int)row["ItemID"];
                    }

                    if (row["ItemValue"] != System.DBNull.Value)
                    {
                        item.ItemValue = (int)row["ItemValue"];
                    }

                    if (row["isValid"] != System.DBNull.Value)
                    {
                        item.IsValid = (bool)row["isValid"];
                    }
                    // A DBNull cell converts to an empty string here, so ItemText is an empty
                    // string rather than null.
                    item.ItemText = row["ItemText"].ToString();

                    if (row["FieldID"] != System.DBNull.Value)
                    {
                        item.FieldID = Convert.ToInt32(row["FieldID"]);
                    }
                }

                // Deleted rows are added too, so the caller receives deletions as Delete items
                // that carry only their ItemID.
                m_List.Add(item);
            }
        }
        #endregion

        /// <summary>
        /// Sets m_AfterDeleted before removal so the row validation fired by the removal is skipped
        /// once.
        /// </summary>
        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            int itemValue;

            // A selected row whose ItemValue cell is empty ends the loop, so the selected rows
            // after it are not removed.
            foreach (DataGridViewRow row in this.dgvItems.SelectedRows)
            {
                try
                {
                    if (row.Index == -1)
                    { return; }

                    // The ItemValue column is looked up by name, not by its position in design
                    // order.
                    if (row.Cells["ColumnItemValue"].Value == null)
                    {
                        return;
                    }

                    string str = row.Cells["ColumnItemValue"].Value.ToString();

                    // A row is removed only when its ItemValue text parses as an int; the parsed
                    // value itself is not used.
                    if (int.TryParse(str, out itemValue))
                    {
                        m_AfterDeleted = true;
                        this.dgvItems.Rows.Remove(row);
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    // Resetting the flag on failure keeps the next row validation from being
                    // skipped when no removal took place.
                    m_AfterDeleted = false;
                    return;
                }
            }
        }

        /// <summary>
        /// Duplicates are checked again here because cell validation only covers edited cells.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            ReturnValue returnVal = CheckDataSourceHasDuplicateVarible();
            if (!returnVal.HasDuplicate)
            {
                // Setting DialogResult to OK is what makes ShowDialog in the caller return OK, so
                // only a duplicate-free table is accepted.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                string msg = StrategyStudio.Properties.Resources.itemValueDupicated;
                SelectItem item = returnVal.CntselectItem;
                // The dialog stays open after the message, so the user can correct the duplicated
                // ItemValue shown in the text.
                msg = string.Format(StrategyStudio.Properties.Resources.itemValueDupicatedWithID, item.ItemValue.ToString());
                MessageBox.Show(this, msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ItemsDialog_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        private void dgvItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Clears any error left by the validating handlers once an edit is committed.
            this.dgvItems.Rows[e.RowIndex].ErrorText = string.Empty;
        }

        /// <summary>
        /// ItemValue must be a positive integer not already used by another row; the edit is
        /// cancelled otherwise. Example: "0", "-2" or "a" are rejected.
        /// </summary>
        private void dgvItems_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            try
            {
                // Only the ItemValue column is checked; other columns accept whatever their cell
                // type allows.
                if (dgvItems.Columns[e.ColumnIndex].Name == "ColumnItemValue")
                {
                    // FormattedValue is the text being committed, so an emptied cell gets its own
                    // message before any parsing.
                    if (string.IsNullOrEmpty(e.FormattedValue.ToString()))
                    {
                        this.dgvItems.Rows[e.RowIndex].ErrorText = StrategyStudio.Properties.Resources.itemValueEmpty;
                        MessageBox.Show(this, StrategyStudio.Properties.Resources.itemValueEmpty, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel = true;
                        return;
                    }

                    string str = e.FormattedValue.ToString();
                    int result;
                    if (int.TryParse(str, out result))
                    {
                        // Zero and negatives share one message.
                        if (result < 0 || result == 0)
                        {
                            this.dgvItems.Rows[e.RowIndex].ErrorText = StrategyStudio.Properties.Resources.itemValueNotBeZero;
                            MessageBox.Show(this, StrategyStudio.Properties.Resources.itemValueNotBeZero, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            e.Cancel = true;
                            return;
                        }

                        // The row being edited is excluded, so re-entering a row's own current
                        // value is not reported as a duplicate.
                        if(GridDataViewHasDuplicated(str, e.RowIndex))
                        {
                            this.dgvItems.Rows[e.RowIndex].ErrorText = string.Format( StrategyStudio.Properties.Resources.itemValueDupicatedWithID ,str);
                            MessageBox.Show(this, string.Format(StrategyStudio.Properties.Resources.itemValueDupicatedWithID, str), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            e.Cancel = true;
                            return;
                        }
                    }
                    else
                    {
                        this.dgvItems.Rows[e.RowIndex].ErrorText = StrategyStudio.Properties.Resources.itemValueInValidChar;
                        MessageBox.Show(this, StrategyStudio.Properties.Resources.itemValueInValidChar, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        e.Cancel = true;
                        return;
                    }                   
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and shown, but e.Cancel stays false, so the edit is
                // committed.
                log.Error(ex);
                MessageBox.Show(ex.Message, "TracTop", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

        }
        /// <summary>
        /// One-shot flag consumed by dgvItems_RowValidating.
        /// </summary>
        bool m_AfterDeleted;
     
        /// <summary>
        /// 检查参数值是否和表格中已经存在的相同
        /// </summary>
        private bool GridDataViewHasDuplicated(string itemValue, int currentRowIndex)
        {
            try
            {
                // Rows are checked one by one, and the first match returns true; the new-entry row
                // has a null value and is skipped.
                foreach (DataGridViewRow row in dgvItems.Rows)
                {
                    if (currentRowIndex == row.Index)
                    {
                        continue;
                    }
                    if (row.Cells["ColumnItemValue"].Value == null)
                    {
                        continue;
                    }
                    string cellValue = row.Cells["ColumnItemValue"].Value.ToString();
                    if (string.IsNullOrEmpty(cellValue))
                    {
                        continue;
                    }
                    // Only the typed text is trimmed; the stored cell is compared through its
                    // ToString form.
                    if (itemValue.Trim() == cellValue)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                MessageBox.Show(ex.Message, "TracTop", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return false;
       }

        /// <summary>
        /// Blocks leaving a row while the ItemValue cell is empty, unless a delete just happened.
        /// </summary>
        private void dgvItems_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (m_AfterDeleted)
            {
                m_AfterDeleted = false;
                return;
            }

            try
            {
                // The empty row for new entries is left without a check until the user edits it.
                if (this.dgvItems.Rows[e.RowIndex].IsNewRow)
                {
                    return;
                }
                // EditedFormattedValue includes text typed but not yet committed, so a pending
                // edit counts as filled.
                if (this.dgvItems.Rows[e.RowIndex].Cells["ColumnItemValue"].EditedFormattedValue == null)
                {
                    this.dgvItems.Rows[e.RowIndex].ErrorText =StrategyStudio.Properties.Resources.itemValueEmpty;
                    MessageBox.Show(this, StrategyStudio.Properties.Resources.itemValueEmpty, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    return;
                }

                string str = this.dgvItems.Rows[e.RowIndex].Cells["ColumnItemValue"].EditedFormattedValue.ToString();
                if (string.IsNullOrEmpty(str))
                {
                    this.dgvItems.Rows[e.RowIndex].ErrorText = StrategyStudio.Properties.Resources.itemValueEmpty;
                    MessageBox.Show(this, StrategyStudio.Properties.Resources.itemValueEmpty, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.Cancel = true;
                    return;
                }
            }
            catch (Exception ex)
            {
                // After an exception e.Cancel is still false, so the user can leave the row.
                log.Error(ex);
                return;
            }
        }

        /// <summary>
        /// Result of the duplicate scan; CntselectItem is set only when HasDuplicate is true and
        /// holds the first row of the matching pair.
        /// </summary>
        private struct ReturnValue
        {
            private bool hasDuplicate;

            public bool HasDuplicate
            {
                get { return hasDuplicate; }
                set { hasDuplicate = value; }
            }
            private SelectItem cntselectItem;

            public SelectItem CntselectItem
            {
                get { return cntselectItem; }
                set { cntselectItem = value; }
            }
        }

    }
}
