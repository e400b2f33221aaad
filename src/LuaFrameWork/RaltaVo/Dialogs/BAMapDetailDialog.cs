/*
 * Collects one asset-account mapping: a user, a mapping ID, a priority from 1 to 5 and up to five
 * type/value pairs, in either New or Edit mode. The constructor stores the caller's tables and
 * binds the user, type and priority boxes. Picking a type in a KeyID box rebinds the paired
 * KeyValue box to a matching table through comboxKeyChange, and the Format handlers show rows as
 * "code:name". OK checks the inputs for the current mode; in New mode it also queries the database
 * for a duplicate ID. On success it sets DialogResult to OK, and the chosen values stay in the
 * controls, which are declared internal.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using log4net; // 为了使用 ILog
using LuaFrameWork;
using DataAccess.Data;

namespace RaltaVo.Dialogs
{
    public partial class BAMapDetailDialog : BaseDialog
    {
        /// <summary>
        /// New checks every required field and the ID for duplicates; Edit locks the user box and
        /// the ID box on load and only checks type 1 and value 1.
        /// </summary>
        public enum ActionType
        {
            New,
            Edit
        }
        /// <summary>
        /// Logger named after the declaring type; it records only form load and form close.
        /// </summary>
        protected readonly ILog log = LogManager.GetLogger
            (MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// These empty tables are replaced by the constructor arguments, so they only hold until
        /// construction finishes.
        /// </summary>
        private DataTable m_UserTableInfo = new DataTable();
        private DataTable m_AccountTableInfo = new DataTable();
        private DataTable m_ClientTableInfo = new DataTable();
        private DataTable m_UnderlyingIssueTableInfo = new DataTable();
        private ActionType m_ActionType;

        /// <summary>
        /// InitializeComponent must run before the init calls, because those calls bind data to
        /// controls it creates.
        /// </summary>
        public BAMapDetailDialog(ActionType actionType, DataTable userTableInfo, DataTable accountTable, 
            DataTable clientTable, DataTable underlyingIssueTable)
        {
            InitializeComponent();
            m_UserTableInfo = userTableInfo;
            m_AccountTableInfo = accountTable;
            m_ClientTableInfo = clientTable;
            m_UnderlyingIssueTableInfo = underlyingIssueTable;
            m_ActionType = actionType;
           
            // Binding happens in the constructor, before Load, so the lists are filled before the
            // form first appears.
            initComboBoxUser();
            initComboBoxKeyX();
            initComboBoxIndexOrder();
         }

        private void BAMapDetailDialog_Load(object sender, EventArgs e)
        {
            log.Info("form load");
            // Only the title and the locking depend on the mode; the list contents are the same
            // for New and Edit.
            if (m_ActionType == ActionType.New)
            {
                Text = "添加资产账户信息";                
            }
            else if (m_ActionType == ActionType.Edit)
            {
                Text = "修改资产账户信息";
                // In Edit mode the user and the ID cannot be changed, which is why buttonOK_Click
                // skips their checks and the duplicate lookup.
                comboBoxUserID.Enabled = false;
                textBoxBaMapID.ReadOnly = true;
               }
        }

        /// <summary>
        /// With a null table the box stays unbound, its SelectedValue is null, and OK in New mode
        /// stops at the UserID warning.
        /// </summary>
        private void initComboBoxUser()
        {
            if (m_UserTableInfo != null)
            {
                comboBoxUserID.DataSource = m_UserTableInfo;
                comboBoxUserID.DisplayMember = "UserID";
                comboBoxUserID.ValueMember = "UserID";
            }
        }

        private void initComboBoxKeyX()
        {
            // If the shared key table is null, no KeyID box is bound, so type 1 has no value and
            // OK always reports it empty.
            if (GetDataTable.BAMapKeyInfo != null)
            {
                // The rows are copied so that inserting the blank row does not change the shared
                // table.
                DataTable tempKeyIDTable = GetDataTable.BAMapKeyInfo.Copy();
                DataRow emptyRow = tempKeyIDTable.NewRow();
                // The blank row at index 0 lets types 2 to 5 stay unset; its empty KeyID makes
                // comboxKeyChange clear the paired value box.
                tempKeyIDTable.Rows.InsertAt(emptyRow, 0);

                // Clone copies only the columns, so type 1 offers just a blank row and one row
                // with KeyID "5", shown as "5:AccountCode". Value 1 can therefore only be filled
                // from the account table.
                DataTable tempKeyID1Table = tempKeyIDTable.Clone();
                tempKeyID1Table.Rows.Add(tempKeyID1Table.NewRow());
                DataRow accountRow = tempKeyID1Table.NewRow();
                accountRow["KeyID"] = "5";
                accountRow["KeyName"] = "AccountCode";
                tempKeyID1Table.Rows.Add(accountRow);  
              
                comboBoxKeyID1.DataSource = tempKeyID1Table;
                comboBoxKeyID1.ValueMember = "KeyID";
                // Each box gets its own table instance, because boxes bound to the same DataTable
                // share one position and would change selection together.
                comboBoxKeyID2.DataSource = tempKeyIDTable;
                comboBoxKeyID2.ValueMember = "KeyID";
                comboBoxKeyID3.DataSource = tempKeyIDTable.Copy();
                comboBoxKeyID3.ValueMember = "KeyID";
                comboBoxKeyID4.DataSource = tempKeyIDTable.Copy();
                comboBoxKeyID4.ValueMember = "KeyID";
                comboBoxKeyID5.DataSource = tempKeyIDTable.Copy();
                comboBoxKeyID5.ValueMember = "KeyID";
            }
        }

        private void initComboBoxIndexOrder()
        {
            // Priorities are plain strings, and index 0 makes "1" the default.
            comboBoxIndexOrder.Items.Add("1");
            comboBoxIndexOrder.Items.Add("2");
            comboBoxIndexOrder.Items.Add("3");
            comboBoxIndexOrder.Items.Add("4");
            comboBoxIndexOrder.Items.Add("5");
            comboBoxIndexOrder.SelectedIndex = 0;
        }

        private void comboBoxKeyID1_Format(object sender, ListControlConvertEventArgs e)
        {
            formatKeyIDX(e);
        }

        private void comboBoxKeyID2_Format(object sender, ListControlConvertEventArgs e)
        {          
            formatKeyIDX(e);
        }

        private void comboBoxKeyID3_Format(object sender, ListControlConvertEventArgs e)
        {
            formatKeyIDX(e);
        }

        private void comboBoxKeyID4_Format(object sender, ListControlConvertEventArgs e)
        {
            formatKeyIDX(e);
        }

        private void comboBoxKeyID5_Format(object sender, ListControlConvertEventArgs e)
        {
            formatKeyIDX(e);
        }

        /// <summary>
        /// Rows whose KeyID is empty, such as the blank row, keep their default text. Other rows
        /// show "KeyID:KeyName", for example KeyID 5 and KeyName AccountCode give "5:AccountCode".
        /// </summary>
        private void formatKeyIDX(ListControlConvertEventArgs e)
        {
            DataRowView dataRowView = (DataRowView)e.ListItem;
            if (dataRowView != null && dataRowView["KeyID"] != null && dataRowView["KeyID"].ToString().Length > 0)
            {
                e.Value = string.Format("{0}:{1}", dataRowView["KeyID"], dataRowView["KeyName"]);
            }
        }

        /// <summary>
        /// Same pattern for users: a row with UserID u1 and UserName Ann is shown as "u1:Ann",
        /// while the value stays "u1".
        /// </summary>
        private void comboBoxUserID_Format(object sender, ListControlConvertEventArgs e)
        {
            DataRowView dataRowView = (DataRowView)e.ListItem;
            if (dataRowView != null && dataRowView["UserID"] != null && dataRowView["UserID"].ToString().Length > 0)
            {
                e.Value = string.Format("{0}:{1}", dataRowView["UserID"], dataRowView["UserName"]);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The checks run in order, and the first failure shows a warning and returns, so the
        /// dialog stays open. Types and values 2 to 5 are never checked.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (m_ActionType == ActionType.New)
            {
                if (comboBoxUserID.SelectedValue == null || comboBoxUserID.SelectedValue.ToString().Length <= 0)
                {
                    MessageBox.Show("UserID不能为空", CommonClass.DtsMsgTitle, 
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (textBoxBaMapID.Text == null || textBoxBaMapID.Text.Length <= 0)
                {
                    MessageBox.Show("BAMAPID不能为空", CommonClass.DtsMsgTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (comboBoxKeyID1.SelectedValue == null || comboBoxKeyID1.SelectedValue.ToString().Length <= 0)
                {
                    MessageBox.Show("类型1不能为空", CommonClass.DtsMsgTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }                
                if (comboBoxKeyValue1.SelectedValue == null || comboBoxKeyValue1.SelectedValue.ToString().Length <= 0)
                {
                    MessageBox.Show("值1不能为空", CommonClass.DtsMsgTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The database lookup comes last, so it only runs once the local checks pass. On a
                // duplicate, the ID box is cleared so a new ID can be typed.
                if (IsBaMapIDExist())
                {
                    MessageBox.Show("BAMAPID已存在", CommonClass.DtsMsgTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    textBoxBaMapID.Text=string.Empty;
                    return;
                }

                // Setting DialogResult closes a dialog shown with ShowDialog and returns OK to the
                // caller.
                DialogResult = DialogResult.OK;
            }
            else if (m_ActionType == ActionType.Edit)
            {
                if (comboBoxKeyID1.SelectedValue == null || comboBoxKeyID1.SelectedValue.ToString().Length <= 0)
                {
                    MessageBox.Show("类型1不能为空", CommonClass.DtsMsgTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (comboBoxKeyValue1.SelectedValue == null || comboBoxKeyValue1.SelectedValue.ToString().Length <= 0)
                {
                    MessageBox.Show("值1不能为空", CommonClass.DtsMsgTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Returns true only when the join of BAMapTable and UserBAMapTable yields a row for the
        /// typed ID. An ID present in BAMapTable without a matching UserBAMapTable row, or a null
        /// result, gives false.
        /// </summary>
        private bool IsBaMapIDExist()
        {
            DataAccess.Data.BAMapTable BAMap = new BAMapTable();
            // Single quotes are doubled because the ID is placed inside a quoted SQL literal: O'K
            // becomes O''K.
            string baMapID = textBoxBaMapID.Text.Replace("'", "''");
            string query = string.Format("Select UserID,a.BAMapID, IndexOrder, KeyID1, KeyValue1, KeyID2, KeyValue2, KeyID3, KeyValue3, KeyID4, KeyValue4, KeyID5, KeyValue5 from BAMapTable a, UserBAMapTable b where a.BAMapID = b.BAMapID and a.BAMapID = '{0}'", baMapID);
            DataTable BaMapTable = BAMap.CommonQueryTableSyncDBData(CallBackClass.ClientSession, query, "_BAMapTable");
            if (BaMapTable != null && BaMapTable.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// SelectedValue can be null, for example when the list has no rows; returning early avoids
        /// calling ToString on null in comboxKeyChange.
        /// </summary>
        private void comboBoxKeyID1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxKeyID1.SelectedValue == null)
            {
                return;
            }
            comboxKeyChange(comboBoxKeyID1, comboBoxKeyValue1);
        }

        private void comboBoxKeyID2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxKeyID2.SelectedValue == null)
            {
                return;
            }
            comboxKeyChange(comboBoxKeyID2, comboBoxKeyValue2);
        }

        private void comboBoxKeyID3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxKeyID3.SelectedValue == null)
            {
                return;
            }
            comboxKeyChange(comboBoxKeyID3, comboBoxKeyValue3);
        }

        private void comboBoxKeyID4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxKeyID4.SelectedValue == null)
            {
                return;
            }
            comboxKeyChange(comboBoxKeyID4, comboBoxKeyValue4);
        }

        private void comboBoxKeyID5_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxKeyID5.SelectedValue == null)
            {
                return;
            }
            comboxKeyChange(comboBoxKeyID5, comboBoxKeyValue5);
        }

        /// <summary>
        /// Maps a type ID to the table for its value box: 1 clients, 5 accounts, 6 products, 8
        /// market codes and 9 underlying issues. Any other ID, including the blank row, unbinds the
        /// value box, leaving it empty with a null SelectedValue. Each value box gets its own copy
        /// so its selection moves on its own.
        /// </summary>
        private void comboxKeyChange(ComboBox comboboxKey, ComboBox comboboxKeyValue)
        {
            string keyID = comboboxKey.SelectedValue.ToString();
            if (keyID == "1")
            {
                comboboxKeyValue.DataSource = m_ClientTableInfo.Copy();
                comboboxKeyValue.ValueMember = "ClientID";
                comboboxKeyValue.DisplayMember = "ClientID";
            }
            else if (keyID == "5")
            {
                comboboxKeyValue.DataSource = m_AccountTableInfo.Copy();
                comboboxKeyValue.ValueMember = "AccountCode";
                comboboxKeyValue.DisplayMember = "AccountCode";
            }
            else if (keyID == "6")
            {
                // Products and market codes come from the shared GetDataTable tables, while the
                // other value sources come from the constructor.
                comboboxKeyValue.DataSource = GetDataTable.ProductInfo.Copy();
                comboboxKeyValue.ValueMember = "ProductCode";
                comboboxKeyValue.DisplayMember = "ProductCode";
            }
            else if (keyID == "8")
            {
                comboboxKeyValue.DataSource = GetDataTable.MarketCodeInfo.Copy();
                comboboxKeyValue.ValueMember = "MarketCode";
                comboboxKeyValue.DisplayMember = "MarketCode";
            }
            else if (keyID == "9") 
            {
                comboboxKeyValue.DataSource = m_UnderlyingIssueTableInfo.Copy();
                comboboxKeyValue.ValueMember = "UnderlyingIssueCode";
                comboboxKeyValue.DisplayMember = "UnderlyingIssueCode";
            }
            else
            {
                // Clearing the list for unmapped types stops a value from a previous type being
                // submitted under the new one.
                comboboxKeyValue.DataSource = null;
            }
        }

        /// <summary>
        /// The display text depends on the type currently chosen in the paired KeyID box, so the
        /// code and name columns match the table that comboxKeyChange bound.
        /// </summary>
        private void comboBoxKeyValue1_Format(object sender, ListControlConvertEventArgs e)
        {
            if (comboBoxKeyID1.SelectedValue == null)
            {
                return;
            }
            string keyID = comboBoxKeyID1.SelectedValue.ToString();
            comboBoxValueFormat(keyID, e);
        }

        private void comboBoxKeyValue2_Format(object sender, ListControlConvertEventArgs e)
        {
            if (comboBoxKeyID2.SelectedValue == null)
            {
                return;
            }
            string keyID = comboBoxKeyID2.SelectedValue.ToString();
            comboBoxValueFormat(keyID, e);
        }

        private void comboBoxKeyValue3_Format(object sender, ListControlConvertEventArgs e)
        {
            if (comboBoxKeyID3.SelectedValue == null)
            {
                return;
            }
            string keyID = comboBoxKeyID3.SelectedValue.ToString();
            comboBoxValueFormat(keyID, e);
        }

        private void comboBoxKeyValue4_Format(object sender, ListControlConvertEventArgs e)
        {
            if (comboBoxKeyID4.SelectedValue == null)
            {
                return;
            }
            string keyID = comboBoxKeyID4.SelectedValue.ToString();
            comboBoxValueFormat(keyID, e);
        }

        private void comboBoxKeyValue5_Format(object sender, ListControlConvertEventArgs e)
        {
            if (comboBoxKeyID5.SelectedValue == null)
            {
                return;
            }
            string keyID = comboBoxKeyID5.SelectedValue.ToString();
            comboBoxValueFormat(keyID, e);
        }

        /// <summary>
        /// Uses the same type-to-table mapping as comboxKeyChange. For type 5, a row with
        /// AccountCode A1 and AccountName Main shows "A1:Main"; rows with an empty code and
        /// unmapped types keep their default text.
        /// </summary>
        private void comboBoxValueFormat(string keyID, ListControlConvertEventArgs e)
        {              
            DataRowView dataRowView = (DataRowView)e.ListItem;
            if (keyID == "1")
            {
                if (dataRowView!=null && dataRowView["ClientID"] != null && dataRowView["ClientID"].ToString().Length > 0)
                {
                    e.Value = string.Format("{0}:{1}", dataRowView["ClientID"], dataRowView["ClientName"]);
                }
            }
            else if (keyID == "5")
            {
                if (dataRowView != null && dataRowView["AccountCode"] != null && dataRowView["AccountCode"].ToString().Length > 0)
                {
                    e.Value = string.Format("{0}:{1}", dataRowView["AccountCode"], dataRowView["AccountName"]);
                }
            }
            else if (keyID == "6")
            {
                if (dataRowView != null && dataRowView["ProductCode"] != null && dataRowView["ProductCode"].ToString().Length > 0)
                {
                    e.Value = string.Format("{0}:{1}", dataRowView["ProductCode"], dataRowView["ProductName"]);
                }
            }
            else if (keyID == "8")
            {
                if (dataRowView != null && dataRowView["MarketCode"] != null && dataRowView["MarketCode"].ToString().Length > 0)
                {
                    e.Value = string.Format("{0}:{1}", dataRowView["MarketCode"], dataRowView["MarketName"]);
                }
            }
            else if (keyID == "9")
            {
                if (dataRowView != null && dataRowView["UnderlyingIssueCode"] != null && dataRowView["UnderlyingIssueCode"].ToString().Length > 0)
                {
                    e.Value = string.Format("{0}:{1}", dataRowView["UnderlyingIssueCode"], dataRowView["UnderlyingIssueName"]);
                }
            }
        }

        /// <summary>
        /// Closing has no check of its own; Cancel and the window's close button both end here and
        /// only log.
        /// </summary>
        private void BAMapDetailDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
        }
    }


}
