/*
 * Lets the user create or edit one order entry and returns it as a DataRow through DrDelegateInfo.
 * On Load, InitData fills the combo boxes from the shared DataAccess tables; in Edit mode
 * BindEditData then copies an existing row into the controls, so DrDelegateInfo must be set before
 * the form loads. Typing a code or changing the type or market calls BindIssueCode, which filters
 * a private copy of the issue table into the grid. A single match or a clicked row fills in code,
 * name, type and market, with m_dataGridItemClicked stopping the change events this causes from
 * filtering again. OK validates the input, rounds the price to the product's decimal places,
 * builds a new detached row and sets DialogResult.OK.
 */
using System;
using System.Data;
using System.Windows.Forms;

using LuaFrameWork;
using RaltaVo.Language;

using System.Linq;
using System.Text;

namespace RaltaVo.Dialogs
{
	public partial class DelegateDialog : BaseDialog
	{
		/// <summary>
		/// Writes the form load and close entries.
		/// </summary>
		protected readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #region 从父窗口获取数据
        private string m_DelegateNumber;
        public string DelegateNumber
        {
            set
            {
                this.m_DelegateNumber = value;
            }
            get
            {
                return m_DelegateNumber;
            }
        }
        private string m_DelegateCode;
        public string DelegateCode
        {
            set
            {
                this.m_DelegateCode = value;
            }
            get
            {
                return m_DelegateCode;
            }
        }
        private string m_DelegateName;
        public string DelegateName
        {
            set
            {
                this.m_DelegateName = value;
            }
            get
            {
                return m_DelegateName;
            }
        }
        private string m_Market;
        public string Market
        {
            set
            {
                this.m_Market = value;
            }
            get
            {
                return m_Market;
            }
        }
        private string m_Numbers;
        public string Numbers
        {
            set
            {
                this.m_Numbers = value;
            }
            get
            {
                return m_Numbers;
            }
        }
        private string m_Sale;
        public string Sale
        {
            set
            {
                this.m_Sale = value;
            }
            get
            {
                return m_Sale;
            }
        }
        private string m_Price;
        public string Price
        {
            set
            {
                this.m_Price = value;
            }
            get
            {
                return m_Price;
            }
        }

        /// <summary>
        /// In Edit mode this is the input row that BindEditData reads. After a successful OK it is
        /// replaced by the new row from GetNewDelegate, which holds the result.
        /// </summary>
        private DataRow m_drDelegateInfo;
        public DataRow DrDelegateInfo
        {
            set
            {
                m_drDelegateInfo = value;
            }
            get
            {
                return m_drDelegateInfo;
            }

        }
        //盘点ID
        private string m_inventoryModelID = "";
        /// <summary>
        /// Used as the InventoryModelID key in the WHERE clause of SaveEditDelegate, after quote
        /// escaping.
        /// </summary>
        public string InventoryModelID
        {
            get { return m_inventoryModelID; }
            set { m_inventoryModelID = value; }
        }
        //委托单号
        private string m_inventoryOrderID = "";
        /// <summary>
        /// Passed through SqlNumber as the InventoryOrderNo key in SaveEditDelegate's WHERE clause.
        /// </summary>
        public string InventoryOrderID
        {
            get { return m_inventoryOrderID; }
            set { m_inventoryOrderID = value; }
        }
        #endregion
        #region 定义变量
        /// <summary>
        /// A copy, so the RowFilter changes made by BindIssueCode and the grid click handler act on
        /// this copy's DefaultView and not on the shared table.
        /// </summary>
        private DataTable m_dtIssueCode;       //股票数据
        /// <summary>
        /// Looked up by IssueCode in buttonOK_Click to read the EvenLot quantity multiple.
        /// </summary>
        private DataTable m_dtIssueMarket;//一个代码所在的市场
        private DataTable m_dtMarketCode;//市场集合
        //市场权限
        private DataSet m_MarketDS = new DataSet();
        private int m_oldSelectedMarketCode;
        private int m_oldSelectedProductCode;
        private ActionType m_ActionType;
        //初始化
        private bool m_IsInited = false;
        private bool m_txtChange = false;
        //单价
        private float m_SinglePrice = 50F;

        /// <summary>
        /// True only while dataGridView1_CellContentClick is setting the type, market and code
        /// controls. The change handlers of those controls return early while it is set, so setting
        /// textBoxCodeID.Text does not start a new BindIssueCode that would re-enter the click
        /// handler.
        /// </summary>
        private bool m_dataGridItemClicked = false;
        #endregion

        public DelegateDialog(ActionType actionType)
		{
			this.InitializeComponent();
            m_ActionType = actionType;
		}
        #region 绑定数据源
        /// <summary>
        /// Binds every combo box. DataSource is assigned before DisplayMember and ValueMember, so
        /// selection events raised during binding can see a DataRowView as SelectedValue; the
        /// handlers guard against this.
        /// </summary>
        private void InitData()
        {
            m_dtIssueCode = DataAccess.Data.GetDataTable.DtIssueCode.Copy();          //代码
            m_dtIssueMarket = DataAccess.Data.GetDataTable.DtIssueMarket; // 一个代码对应的市场
            m_dtMarketCode = DataAccess.Data.GetDataTable.DtMarketCode; //市场
            //类型
            DataTable dtType = DataAccess.Data.GetDataTable.GetDalegateTypeTable();
            this.comboBoxType.DataSource = dtType;
            this.comboBoxType.DisplayMember = "ProductName";
            this.comboBoxType.ValueMember = "ProductCode";       //股票

            //确保只有一个类别的股票时不能切换
            if (dtType.Rows.Count == 1)
            {
                // With only one type the combo box is locked on index 0. BindIssueCode skips the
                // type filter at index 0, so in this case the grid is not filtered by type.
                this.comboBoxType.Enabled = false;
                this.comboBoxType.SelectedIndex = 0;
            }
            else
            {
                this.comboBoxType.Enabled = true;
            }

            //买卖
            DataTable dtBuySell = DataAccess.Data.GetDataTable.GetBuySellTableData();
            this.comboBoxBuy.DataSource = dtBuySell;
            this.comboBoxBuy.DisplayMember = "TypeName";
            this.comboBoxBuy.ValueMember = "TypeValue";

            //账号代码
            DataTable dtAccount = DataAccess.Data.GetDataTable.DtAccountType;
            this.comboBoxAccount.DataSource = dtAccount;
            this.comboBoxAccount.DisplayMember = "AccountCode";
            this.comboBoxAccount.ValueMember = "AccountCode";

            //市场
            DataTable dtMarket = m_dtMarketCode.Copy();            //股票市场
            // Inserts a blank row with MarketCode "-1" at index 0 to mean no market chosen.
            // BindIssueCode skips the market filter at index 0, and buttonOK_Click refuses to
            // accept index 0.
            DataRow newMarketRow = dtMarket.NewRow();
            newMarketRow["MarketCode"] = "-1";
            newMarketRow["MarketShortLocalName"] = "";
            dtMarket.Rows.InsertAt(newMarketRow, 0);
            this.comboBoxMarket.DataSource = dtMarket;
            this.comboBoxMarket.DisplayMember = "MarketShortLocalName";
            this.comboBoxMarket.ValueMember = "MarketCode";

            // Set last, so the SelectedIndexChanged events raised by the DataSource assignments
            // above return early in both combo handlers. textBoxCodeID_TextChanged does not check
            // this flag.
            m_IsInited = true;
        }
        #endregion

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void NewDelegateDialog_Load(object sender, EventArgs e)
        {
            log.Info("form load");
            // InitData must run before BindEditData, because FindString and FindStringExact can
            // only match items that are already bound.
            InitData();
            if (m_ActionType == ActionType.Edit)
            {
                BindEditData();
                this.Text = "编辑委托";
            }
        }

        #region 创建新委托
        /// <summary>
        /// Checks run in a fixed order: a real market and a selected grid row, a quantity that
        /// parses as Int32 and is not negative, a price that parses as float and is not negative, a
        /// non-empty code, and then the even-lot multiple. The first check that fails shows a
        /// warning and returns without setting DialogResult, so the dialog stays open.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (this.comboBoxMarket.SelectedIndex == -1 || this.comboBoxMarket.SelectedIndex == 0 ||
                this.dataGridView1.SelectedRows.Count == 0)
            {
                MessageBox.Show(Language.String.NoSelectMarketInfo, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            
            int tryParseInt;
            if (!Int32.TryParse(textBoxQuantity.Text, out tryParseInt))
            {
                MessageBox.Show(Language.String.NumberOnly, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Zero passes this check and also passes the even-lot check, because 0 divided by any
            // nonzero lot is 0.
            if (tryParseInt < 0)
            {
                MessageBox.Show("数量不能为负数", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (!float.TryParse(textBoxPrice.Text, out m_SinglePrice))
            {
                MessageBox.Show(Language.String.PriceError, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (m_SinglePrice < 0)
            {
                MessageBox.Show("价格不能为负数", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            if (this.textBoxCodeID.Text == "")
            {
                MessageBox.Show("请选择产品!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            ///判断申请的数量必须是与此产品相关的整数倍
            DataRow[] drMarkets = m_dtIssueMarket.Select("IssueCode='" + textBoxCodeID.Text + "'");
            // Example: EvenLot 100 and quantity 250 give 2.5, which truncates to 2, so the
            // quantity is rejected; quantity 300 gives 3 and is accepted. The check is skipped
            // when the code has no market row or its EvenLot does not parse.
            double evenLot = 0;
            if (drMarkets.Length > 0 && double.TryParse(drMarkets[0]["EvenLot"].ToString().Trim(), out evenLot))
            {
                double remainder = double.Parse(this.textBoxQuantity.Text) / evenLot;
                int remInt = (int)remainder;
                if (remInt != remainder)
                {
                    MessageBox.Show("请确保输入的数量必须是" + evenLot + "的整数倍!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            ///如果代码信息发生变化，必须重新计算价格的小数位数
            ///得到产品的价格小数位数
            int price_Degit = Math.Abs(GetRoundDegit(this.textBoxCodeID.Text));

            ///将价格格式化为指定的小数位数
            string format = "F" + price_Degit;//F:格式为浮点数型
            // The exponent's sign is dropped, so an exponent of 2 or -2 both give format "F2", and
            // "12.3" becomes "12.30". The price is rewritten here, before GetNewDelegate, so the
            // rounded text is what goes into the result row.
            textBoxPrice.Text = double.Parse(textBoxPrice.Text.Trim()).ToString(format);

            GetNewDelegate();
            // Setting DialogResult on a modal form closes it and returns OK to the caller of
            // ShowDialog.
            this.DialogResult = DialogResult.OK;
        }
        //四舍五入的小数位数
        private int GetRoundDegit(string issueCode)
        {
            //根据代码得到产品的信息
            DataRow[] dr = m_dtIssueCode.Select("IssueCode='" + issueCode + "'");
            // Returns 0 when the code is not found, when no product-master row matches, or when
            // PriceExponent does not parse, because TryParse also writes 0 when it fails.
            int price_Degit = 0;
            if (dr.Length > 0)
            {
                // The issue's PriorMarket is matched against the product master's MarketCode
                // column.
                string dataRowFilter = string.Format("ProductCode='{0}' AND MarketCode='{1}' AND UnderlyingAssetCode='{2}'",
                    dr[0]["ProductCode"].ToString().Trim(), dr[0]["PriorMarket"].ToString().Trim(), dr[0]["UnderlyingAssetCode"].ToString().Trim());

                DataRow[] drProducts = DataAccess.Data.GetDataTable.DtProductMaster.Select(dataRowFilter);
                if (drProducts.Length > 0 && int.TryParse(drProducts[0]["PriceExponent"].ToString().Trim(), out price_Degit))
                {
                    return price_Degit;
                }
            }
            return price_Degit;
        }
        //创建新委托
        private void GetNewDelegate()
        {
            //创建一个表
            DataTable dt1 = new DataTable("InventoryOrderTable");

            dt1.Columns.Add("IssueCode", typeof(string));         // 代码ID
            dt1.Columns.Add("Name", typeof(string));              // 股票名称
            dt1.Columns.Add("MarketName", typeof(string));        // 市场缩写名称
            dt1.Columns.Add("MarketCode", typeof(string));        // 市场代码
            dt1.Columns.Add("Quantity", typeof(int));             // 数量
            dt1.Columns.Add("BuySell", typeof(string));           // 买卖
            dt1.Columns.Add("Price", typeof(string));             //价格
            dt1.Columns.Add("AccountCode", typeof(string));       // 账号
            dt1.Columns.Add("Type", typeof(string));              // 类型

            // NewRow builds a row that follows dt1's schema but is not added to dt1.Rows. Callers
            // get this row only through DrDelegateInfo.
            m_drDelegateInfo = dt1.NewRow();

            #region 将数据加入行
            m_drDelegateInfo["IssueCode"] = this.textBoxCodeID.Text;               // 代码ID
            m_drDelegateInfo["Name"] = this.labelCodeName.Text;                    // 股票名称
            m_drDelegateInfo["MarketName"] = this.comboBoxMarket.Text.Trim();      // 市场缩写名称
            m_drDelegateInfo["MarketCode"] = this.comboBoxMarket.SelectedValue;    // 市场代码
            // The text has already passed Int32.TryParse and is converted to the int column when
            // it is assigned.
            m_drDelegateInfo["Quantity"] = this.textBoxQuantity.Text.Trim();       // 数量
            // A buy/sell value of "0" is stored as an empty string; any other value is stored
            // trimmed.
            m_drDelegateInfo["BuySell"] = this.comboBoxBuy.SelectedValue.ToString().Trim() == "0" ? "" : this.comboBoxBuy.SelectedValue.ToString().Trim();      // 买卖
            m_drDelegateInfo["Price"] = this.textBoxPrice.Text.Trim();            //价格
            m_drDelegateInfo["AccountCode"] = this.comboBoxAccount.Text;          // 账号
            m_drDelegateInfo["Type"] = this.comboBoxType.Text;                    // 类型
            #endregion
        }
        #endregion

        #region 绑定编辑数据

        /// <summary>
        /// Fills the controls in a fixed order: type, then code, then market. Setting the code text
        /// fires TextChanged and runs BindIssueCode, and a single match there may reset the type
        /// and market from the grid. The market is then set again from the stored MarketName.
        /// FindString matches by prefix and returns -1 when nothing matches, which clears the
        /// selection.
        /// </summary>
        private void BindEditData()
        {
            this.comboBoxType.SelectedIndex = this.comboBoxType.FindString(m_drDelegateInfo["Type"].ToString()); // 类型            

            this.textBoxCodeID.Text = m_drDelegateInfo["IssueCode"].ToString().Trim();                // 代码ID
            this.labelCodeName.Text = m_drDelegateInfo["Name"].ToString().Trim();                     // 股票名称
            this.comboBoxMarket.SelectedIndex = comboBoxMarket.FindString(m_drDelegateInfo["MarketName"].ToString()); // 市场缩写名称

            // Only the stored values "1" and "3" are mapped to a buy/sell item; any other value
            // leaves the combo box on its current selection.
            if (m_drDelegateInfo["BuySell"].ToString().Trim() == "1")
            {
                this.comboBoxBuy.SelectedIndex = this.comboBoxBuy.FindString("卖");// 买卖
            }
            else if (m_drDelegateInfo["BuySell"].ToString().Trim() == "3")
            {
                this.comboBoxBuy.SelectedIndex = this.comboBoxBuy.FindString("买");// 买卖
            }

            this.textBoxQuantity.Text = m_drDelegateInfo["Quantity"].ToString().Trim();               // 数量
            this.textBoxPrice.Text = m_drDelegateInfo["Price"].ToString().Trim();                     //价格

            // FindStringExact matches the whole account code; -1 leaves no account selected.
            int index = comboBoxAccount.FindStringExact(m_drDelegateInfo["AccountCode"].ToString().Trim());
            this.comboBoxAccount.SelectedIndex = index;                                               // 账号
        }

        //修改委托信息
        private void SaveEditDelegate()
        {
            //修改 InventoryOrderTable
            DataAccess.Data.InventoryOrderTableAccess iota = new DataAccess.Data.InventoryOrderTableAccess();
            // Builds one UPDATE statement from the current control values. Text values go through
            // EscapeSql, and Quantity and InventoryOrderNo go through SqlNumber, so that values
            // which are not numeric still end up inside quotes.
            StringBuilder sqlOrder = new StringBuilder();
            sqlOrder.Append(" update InventoryOrderTable Set IssueCode='{0}',MarketCode='{1}',Quantity={2},BuySell='{3}',Price='{4}' ,AccountCode = '{5}' where InventoryModelID='{6}' AND InventoryOrderNo={7}");
            string exeOrder = string.Format(sqlOrder.ToString(), EscapeSql(textBoxCodeID.Text), EscapeSql(Convert.ToString(comboBoxMarket.SelectedValue)), SqlNumber(textBoxQuantity.Text.Trim()),
                                            EscapeSql(Convert.ToString(comboBoxBuy.SelectedValue)), EscapeSql(textBoxPrice.Text.Trim()), EscapeSql(comboBoxAccount.Text), EscapeSql(m_inventoryModelID), SqlNumber(m_inventoryOrderID));
            iota.ModifyTableSyncDBLib(CallBackClass.ClientSession, exeOrder, "2");
        }

        //SQL字符串转义
        private static string EscapeSql(string value)
        {
            // Doubles each single quote, so O'Neil becomes O''Neil; null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        //SQL数值，非数值时作为字符串传入
        private static string SqlNumber(string value)
        {
            long number;
            // Example: "12" gives 12 with no quotes, while "1'2" gives '1''2', quoted and escaped.
            if (long.TryParse(value, out number))
            {
                return number.ToString();
            }
            return "'" + EscapeSql(value) + "'";
        }
        #endregion

        #region 数据切换
        private void comboBoxMarket_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_IsInited)
            {
                return;
            }
            // This checks the type combo box, not the market combo box, and returns while its
            // SelectedValue is still a DataRowView rather than the bound value.
            if (this.comboBoxType.SelectedValue is DataRowView)
            {
                return;
            }


            //数据表格的选中项会改变输入的comboBoxMarket的值
            if (m_dataGridItemClicked)
            {
                return;
            }
            BindIssueCode();
        }

        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_IsInited)
            {
                return;
            }
            if (this.comboBoxType.SelectedValue is DataRowView)
            {
                return;
            }

            //数据表格的选中项会改变输入的comboBoxMarket的值
            if (m_dataGridItemClicked)
            {
                return;
            }
            BindIssueCode();
        }


        /// <summary>
        /// Runs for every text change, whether typed by the user or set by BindEditData; only the
        /// grid-click flag stops it.
        /// </summary>
        private void textBoxCodeID_TextChanged(object sender, EventArgs e)
        {
            //数据表格的选中项会改变输入的TextBoxCode的值
            if (m_dataGridItemClicked)
            {
                return;
            }
            BindIssueCode();
        }
        #endregion

        private void textBoxCodeID_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows ASCII letters, digits and backspace (code 8); any other typed character is
            // marked as handled and discarded.
            if (e.KeyChar >= 'a' && e.KeyChar <= 'z' ||
                e.KeyChar >= 'A' && e.KeyChar <= 'Z' ||
                e.KeyChar <= '9' && e.KeyChar >= '0' ||
                e.KeyChar == 8)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Starts the filter with " 1=1" so that each optional clause can begin with AND. Example:
        /// code "60" and type value 1 give " 1=1 AND IssueCode like'60%' AND ProductCode='01'",
        /// because the type value is left-padded to two digits.
        /// </summary>
        private void BindIssueCode()
        {
            StringBuilder filter = new StringBuilder();
            filter.Append(" 1=1");
            if (textBoxCodeID.Text.Trim() != "")
            {
                filter.Append(string.Format(" AND IssueCode like'{0}%'", this.textBoxCodeID.Text.Trim()));
            }
            if (comboBoxType.SelectedIndex != -1 && comboBoxType.SelectedIndex != 0)
            {
                filter.Append(string.Format(" AND ProductCode='{0}'", comboBoxType.SelectedValue.ToString().Trim().PadLeft(2,'0')));
            }

            if (comboBoxMarket.SelectedIndex != -1 && comboBoxMarket.SelectedIndex != 0)
            {
                filter.Append(string.Format(" AND PriorMarket ='{0}'", comboBoxMarket.SelectedValue.ToString().Trim()));
            }

            m_dtIssueCode.DefaultView.RowFilter = filter.ToString();
            this.dataGridView1.DataSource = m_dtIssueCode.DefaultView;
            // The name label is reset whenever the filter leaves zero or several rows; one row
            // fills it through the click handler below.
            if (dataGridView1.Rows.Count != 1)
            {
                labelCodeName.Text = "代码名称";
            }

            ///如果只有一个搜索值，那么认为用户交代码了!
            if (dataGridView1.Rows.Count == 1)
            {
                // A single match is treated as the user's choice. The handler is called directly
                // with null arguments, and it only reads the grid's selected row.
                dataGridView1.Rows[0].Selected = true;
                dataGridView1_CellContentClick(null, null);
            }
        }

        /// <summary>
        /// Reads the hidden columns of the selected row, then narrows the grid to that exact
        /// IssueCode so it shows only the chosen issue.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.SelectedRows.Count < 1)
            {
                return;
            }

            string issueCode = dataGridView1.SelectedRows[0].Cells["ColumnIssueCode"].Value.ToString().Trim();
            string productCode = dataGridView1.SelectedRows[0].Cells["ColumnProductCode"].Value.ToString().Trim();
            string marketCode = dataGridView1.SelectedRows[0].Cells["ColumnPriorMarket"].Value.ToString().Trim();
            string issueName = dataGridView1.SelectedRows[0].Cells["ColumnIssueShortLocalName"].Value.ToString().Trim();
            string filter1 = string.Format("IssueCode= '{0}'", issueCode);

            m_dtIssueCode.DefaultView.RowFilter = filter1.ToString();
            this.dataGridView1.DataSource = m_dtIssueCode.DefaultView;
            // Set before the controls are changed, so their change handlers return without calling
            // BindIssueCode again. It is cleared at the end of this method.
            m_dataGridItemClicked = true;
            comboBoxType.SelectedValue = productCode;
            int productValue;
            // If the string product code matches no type item, the code is retried as an int, for
            // when the type table's ProductCode column is numeric.
            if (comboBoxType.SelectedIndex == -1 && int.TryParse(productCode, out productValue))
            {
                comboBoxType.SelectedValue = productValue;
            }
            comboBoxMarket.SelectedValue = marketCode;
            textBoxCodeID.Text = issueCode;
            labelCodeName.Text = issueName;

            m_dataGridItemClicked = false;
            
        }

        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Shows the visible name column as "name(code)", taking the code from the hidden
            // IssueCode column of the same row.
            if (e.ColumnIndex == dataGridView1.Columns["ColumnIssueShortLocalName"].Index)
            {
                e.Value = string.Format("{0}({1})", dataGridView1.Rows[e.RowIndex].Cells["ColumnIssueShortLocalName"].Value.ToString().Trim(), dataGridView1.Rows[e.RowIndex].Cells["ColumnIssueCode"].Value.ToString().Trim());
            }
        }

        private void DelegateDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Logged on every close, whether through OK, Cancel or the window's close box.
            log.Info("form close");
        }



    }

}
