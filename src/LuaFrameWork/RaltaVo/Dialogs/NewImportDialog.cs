/*
 * Shows a small form where the user picks a CSV file and, depending on the ImportType passed to
 * the constructor, turns it into a DataTable of validated order rows. Template imports parse
 * through GetTemplateDataFromCsv and pass the rows to TemplateDialog. Custom imports parse through
 * GetCustomDataFromCsv and pass them to NewStockPortfolioDialog, then keep that dialog's Dr and
 * Dt. NewImport and CustomImport leave the parsed table in DTNewImport for the caller. Both
 * parsers check each line's issue code against the shared GetDataTable lookup tables and collect
 * rejected lines in a fail list. Bad quantities, buy/sell values or accounts are fixed through
 * modal prompts, and an "apply to all" choice is remembered until the end of the file.
 */
using DataAccess.Data;
using RaltaVo.Dialogs.ImportDialogs;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace RaltaVo.Dialogs
{
    /// <summary>
    /// Callers choose the mode in the constructor. Before showing the dialog they set
    /// InventoryModelID for Template or Dr for the custom modes. After DialogResult.OK they read
    /// the result from DTNewImport, ImportDT or Dr, depending on the mode.
    /// </summary>
    public class NewImportDialog : BaseDialog
    {
        private System.ComponentModel.IContainer components;

        private Label label1;

        private TextBox txtFilePath;

        private Button btnOpenFile;

        private Button btnConfrim;

        private Button btnCancel;

        private OpenFileDialog openFileDialog1;

        private Button buttonDemo;

        /// <summary>
        /// Passed unchanged to TemplateDialog in the Template path and not read anywhere else.
        /// </summary>
        private string m_inventoryModelID;

        /// <summary>
        /// Filled only in the Custom path, from NewStockPortfolioDialog.Dt, after that dialog
        /// returns OK.
        /// </summary>
        private DataTable m_ImportDT;

        /// <summary>
        /// GetCustomDataFromCsv reads PortfolioID from this row for every accepted line. It must be
        /// set before a custom parse reaches a valid line; otherwise the exception is caught by the
        /// parser and the whole table is cleared. The Custom path replaces it with the row returned
        /// by NewStockPortfolioDialog.
        /// </summary>
        private DataRow m_Dr;

        private ImportType m_importType;

        /// <summary>
        /// Rebuilt on every GetCustomDataFromCsv call once the file is open. It stays null only if
        /// no custom parse has opened a file yet. Each entry names the physical line number and the
        /// raw code.
        /// </summary>
        private List<string> failList;

        /// <summary>
        /// Rebuilt by each GetTemplateDataFromCsv call. Its entries are keyed by issue code rather
        /// than by line number.
        /// </summary>
        private List<string> m_TemplatefailList;

        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Starts as an empty table with no columns. It is replaced by the parse result only in the
        /// NewImport and CustomImport paths.
        /// </summary>
        private DataTable m_dtNewImport = new DataTable();

        /// <summary>
        /// 模板ID
        /// </summary>
        public string InventoryModelID
        {
            get { return m_inventoryModelID; }
            set { m_inventoryModelID = value; }
        }

        /// <summary>
        /// 用于导入到自定义组合的返回表
        /// </summary>
        public System.Data.DataTable ImportDT
        {
            get { return m_ImportDT; }
            set { m_ImportDT = value; }
        }

        /// <summary>
        ///  用于导入到自定义组合返回的 dr
        /// </summary>
        public System.Data.DataRow Dr
        {
            get { return m_Dr; }
            set { m_Dr = value; }
        }

        /// <summary>
        /// 导入类型
        /// </summary>
        public ImportType ImportType
        {
            get { return m_importType; }
            set { m_importType = value; }
        }

        /// <summary>
        /// 新导入
        /// </summary>
        public DataTable DTNewImport
        {
            get { return m_dtNewImport; }
            set { m_dtNewImport = value; }
        }

        /// <summary>
        /// The mode can still be changed through the ImportType property before Confirm is clicked.
        /// btnConfrim_Click reads the field at click time.
        /// </summary>
        public NewImportDialog(ImportType importType)
        {
            InitializeComponent();
            m_importType = importType;
        }

        /// <summary>
        /// Disposes designer-created components only on an explicit dispose, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Confirm is the AcceptButton, so Enter runs the import. Cancel is both
        /// CancelButton and a DialogResult.Cancel button, so Esc or a click closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            txtFilePath = new TextBox();
            btnOpenFile = new Button();
            btnConfrim = new Button();
            btnCancel = new Button();
            openFileDialog1 = new OpenFileDialog();
            buttonDemo = new Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(27, 17);
            label1.Name = "label1";
            label1.Size = new Size(53, 12);
            label1.TabIndex = 0;
            label1.Text = "文件路径";
            // 
            // txtFilePath
            // 
            txtFilePath.Location = new Point(30, 35);
            txtFilePath.Name = "txtFilePath";
            txtFilePath.Size = new Size(241, 21);
            txtFilePath.TabIndex = 1;
            // 
            // btnOpenFile
            // 
            btnOpenFile.Location = new Point(291, 35);
            btnOpenFile.Name = "btnOpenFile";
            btnOpenFile.Size = new Size(33, 22);
            btnOpenFile.TabIndex = 2;
            btnOpenFile.Text = "...";
            btnOpenFile.UseVisualStyleBackColor = true;
            btnOpenFile.Click += new EventHandler(btnOpenFile_Click);
            // 
            // btnConfrim
            // 
            btnConfrim.Location = new Point(196, 67);
            btnConfrim.Name = "btnConfrim";
            btnConfrim.Size = new Size(75, 22);
            btnConfrim.TabIndex = 4;
            btnConfrim.Text = "确 定";
            btnConfrim.UseVisualStyleBackColor = true;
            btnConfrim.Click += new EventHandler(btnConfrim_Click);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(314, 67);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 22);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "取 消";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // buttonDemo
            // 
            buttonDemo.Location = new Point(339, 35);
            buttonDemo.Name = "buttonDemo";
            buttonDemo.Size = new Size(50, 22);
            buttonDemo.TabIndex = 3;
            buttonDemo.Text = "样例";
            buttonDemo.UseVisualStyleBackColor = true;
            buttonDemo.Click += new EventHandler(buttonDemo_Click);
            // 
            // NewImportDialog
            // 
            AcceptButton = btnConfrim;
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(401, 100);
            Controls.Add(btnCancel);
            Controls.Add(btnConfrim);
            Controls.Add(buttonDemo);
            Controls.Add(btnOpenFile);
            Controls.Add(txtFilePath);
            Controls.Add(label1);
            Name = "NewImportDialog";
            Text = "新增导入";
            FormClosing += new FormClosingEventHandler(NewImportDialog_FormClosing);
            Load += new EventHandler(NewImportDialog_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Limits browsing to .csv files and copies the path only when the picker returns OK. The
        /// text box can also be typed into directly, so later steps cannot rely on the path
        /// existing.
        /// </summary>
        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "CSV file(.csv)|*.csv";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtFilePath.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// Dispatches on m_importType. The Template, NewImport and CustomImport branches close the
        /// dialog by setting DialogResult. The Custom branch leaves closing to
        /// OpenCustomDelegateDB, so on any failure there the form stays open for another try.
        /// </summary>
        private void btnConfrim_Click(object sender, EventArgs e)
        {
            // DialogResult becomes OK here even when ImportTemplateData imported nothing or
            // TemplateDialog was cancelled. The caller sees the same result in all three cases.
            if (m_importType == ImportType.Template)
            {
                ImportTemplateData();
                DialogResult = DialogResult.OK;
                return;
            }
            if (m_importType == ImportType.Custom)
            {
                OpenCustomDelegateDB();
            }
            if (m_importType == ImportType.NewImport)
            {
                // There is no File.Exists check here. A missing file raises FileNotFoundException,
                // which is an IOException, so the parser shows its "file in use" message and
                // returns an empty table.
                m_dtNewImport = GetTemplateDataFromCsv(txtFilePath.Text);
                // Rejected lines are listed before the empty-table warning, so when every line
                // failed the user sees both messages. The dialog then closes with OK regardless,
                // and the caller must check DTNewImport.Rows.
                if (m_TemplatefailList != null && m_TemplatefailList.Count > 0)
                {
                    ListTemplateFailedItems();
                }
                if (m_dtNewImport.Rows.Count == 0)
                {
                    MessageBox.Show("没有导入任何数据!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                DialogResult = DialogResult.OK;
            }

            if (m_importType == ImportType.CustomImport)
            {
                // Same flow as OpenCustomDelegateDB, but the rows stay in m_dtNewImport for the
                // caller instead of going to NewStockPortfolioDialog.
                m_dtNewImport = GetCustomDataFromCsv(txtFilePath.Text);
                // failList is null only when no custom parse has opened a file, which leaves zero
                // rows. A file with neither failures nor rows is reported as empty, and the dialog
                // stays open.
                if (failList != null)
                {
                    if (failList.Count == 0 && m_dtNewImport.Rows.Count == 0)
                    {
                        MessageBox.Show("文件为空,没有导入任何数据。", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                else if (m_dtNewImport.Rows.Count == 0)
                {
                    MessageBox.Show("文件为空,没有导入任何数据。", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // The message is built in stages: failures first, then either a "nothing imported"
                // tail shown as a warning, or the failure list alone shown as information before
                // OK.
                string s = string.Empty;
                if (failList.Count > 0)
                {
                    s = ListFailedItems();
                }
                // Reached only when some lines were rejected and none were accepted, because the
                // fully empty case has already returned.
                if (m_dtNewImport.Rows.Count == 0)
                {
                    s += "没有导入任何数据!";
                    MessageBox.Show(s, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (!string.IsNullOrEmpty(s))
                {
                    MessageBox.Show(s, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 失败信息
        /// </summary>
        private void ListTemplateFailedItems()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(m_TemplatefailList.Count.ToString() + "行数据导入失败：\n");
            foreach (string current in m_TemplatefailList)
            {
                stringBuilder.Append("\t" + current + "\n");
            }
            MessageBox.Show(stringBuilder.ToString(), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Validates and shows feedback before opening TemplateDialog, so that dialog only ever
        /// receives a non-empty table. On OK this form closes itself, and btnConfrim_Click then
        /// sets OK as well.
        /// </summary>
        private void ImportTemplateData()
        {
            if (File.Exists(txtFilePath.Text))
            {
                DataTable dt = GetTemplateDataFromCsv(txtFilePath.Text);
                if (this.m_TemplatefailList != null && m_TemplatefailList.Count > 0)
                {
                    ListTemplateFailedItems();
                }
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("没有导入任何数据!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                TemplateDialog templateDialog = new TemplateDialog(TemplateDialog.TemplateActionType.Import)
                {
                    InventoryModelID = m_inventoryModelID,
                    ImportDataDT = dt
                };
                if (templateDialog.ShowDialog() == DialogResult.OK)
                {
                    Close();
                    return;
                }
            }
            else
            {
                // A missing path gets the same "nothing imported" message as a file with no valid
                // lines.
                MessageBox.Show("没有导入任何数据!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Takes positional values with no lookups or prompts. Every field of a line goes into the
        /// column with the same index, so a line must have exactly as many fields as the schema has
        /// columns. Reading stops, without error, at the first line whose count differs. With a
        /// 9-column schema, if the third line has 8 fields, only the first two lines are kept and
        /// everything after is dropped.
        /// </summary>
        private DataTable GetDataFromCsv(string FilePath)
        {
            int length = 0;
            DataTable dataTable;
            if (m_importType == ImportType.Custom)
            {
                dataTable = DataAccess.Data.GetDataTable.GetPortfolioContentTable();
            }
            else
            {
                dataTable = DataAccess.Data.GetDataTable.GetExportInventoryOrderTable();
            }
            DataRow dataRow = null;
            // This reader uses GB2312, while the other two parsers and the demo file use
            // Encoding.Default. A file read here is therefore decoded the same way only where the
            // system default matches.
            using (StreamReader streamReader = new StreamReader(FilePath, Encoding.GetEncoding("GB2312")))
            {
                string line;
                while ((line = streamReader.ReadLine()) != null)
                {
                    // A plain comma split with no quote handling, so a value containing a comma
                    // shifts every later field and usually changes the field count.
                    string[] fields = line.Split(new char[]
                    {
                        ','
                    });
                    length = fields.Length;
                    if (length != dataTable.Columns.Count)
                    {
                        break;
                    }
                    dataRow = dataTable.NewRow();
                    for (int i = 0; i < length; i++)
                    {
                        dataRow[i] = fields[i];
                    }
                    dataTable.Rows.Add(dataRow);
                }
            }
            return dataTable;
        }

        /// <summary>
        /// 自定义组合协议
        /// </summary>
        private void OpenCustomDelegateDB()
        {
            if (File.Exists(txtFilePath.Text))
            {
                DataTable customDataFromCsv = this.GetCustomDataFromCsv(txtFilePath.Text);
                if (failList != null)
                {
                    if (failList.Count == 0 && customDataFromCsv.Rows.Count == 0)
                    {
                        MessageBox.Show("文件为空,没有导入任何数据。", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                else if (customDataFromCsv.Rows.Count == 0)
                {
                    MessageBox.Show("文件为空,没有导入任何数据。", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                string s = string.Empty;
                // failList cannot be null here: the null case has zero rows and has already
                // returned above.
                if (failList.Count > 0)
                {
                    s = this.ListFailedItems();
                }
                if (customDataFromCsv.Rows.Count == 0)
                {
                    string s2 = s;
                    s = s2 + "没有导入任何数据!";
                    MessageBox.Show(s, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // With 2 rejected and 5 accepted lines, the box shows the failure block from
                // ListFailedItems followed by "5行数据导入成功." as information, before the portfolio
                // dialog opens.
                if (customDataFromCsv.Rows.Count > 0)
                {
                    string s2 = s;
                    s = s2 + customDataFromCsv.Rows.Count.ToString() + "行数据导入成功.";
                    MessageBox.Show(s, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                NewStockPortfolioDialog newStockPortfolioDialog = new NewStockPortfolioDialog(true)
                {
                    OperatorTypes = NewStockPortfolioDialog.OperatorType.NewImportPortfolio,
                    NewDt = customDataFromCsv,
                    Dr = this.m_Dr
                };
                if (newStockPortfolioDialog.ShowDialog() == DialogResult.OK)
                {
                    this.m_Dr = newStockPortfolioDialog.Dr;
                    this.m_ImportDT = newStockPortfolioDialog.Dt;
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }
            }
            else
            {
                MessageBox.Show("导入的文件不存在!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Returns the text instead of showing it, so callers can append a success or "nothing
        /// imported" line. Leading and trailing blank lines separate it from that appended text.
        /// </summary>
        private string ListFailedItems()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("\n" + failList.Count.ToString() + "行数据导入失败：\n\n");
            foreach (string current in failList)
            {
                stringBuilder.Append("\t" + current + "\t\n");
            }
            stringBuilder.Append("\n\n");
            return stringBuilder.ToString();
        }

        /// <summary>
        /// 自定义组合
        /// </summary>
        public DataTable GetCustomDataFromCsv(string FilePath)
        {
            int length = 0;
            DataTable dataTable;
            // The two custom modes use the portfolio-content schema. Any other mode gets the
            // inventory-order schema, but the column names written below stay the same.
            if (m_importType == ImportType.Custom || m_importType == ImportType.CustomImport)
            {
                dataTable = DataAccess.Data.GetDataTable.GetExportPortfolioContentTable();
            }
            else
            {
                dataTable = DataAccess.Data.GetDataTable.GetExportInventoryOrderTable();
            }
            DataRow dataRow = null;
            string filePath = FilePath;
            // Per-file memory for the three prompts: quantity (deliverys, deliverysCheck),
            // buy/sell (IsBuySell, buySellValue) and account (isAccountNumber, accountNumber).
            // Once the user ticks the prompt's checkbox, later lines reuse the stored value
            // without asking again.
            bool deliverysCheck = false;
            string deliverys = "", buySellValue = "";
            bool IsBuySell = false;
            bool isAccountNumber = false;
            string accountNumber = "";
            try
            {
                using (StreamReader streamReader = new StreamReader(filePath, Encoding.Default))
                {
                    this.failList = new List<string>();
                    string line;
                    int j = 0;
                    while ((line = streamReader.ReadLine()) != null)
                    {
                        string[] fields = line.Split(new char[] { ',' });
                        length = fields.Length;
                        j++;
                        // Fewer than two fields, as with a blank trailing line, ends the whole
                        // parse rather than skipping the line. Any lines after it are never read.
                        if (length < 2)
                        {
                            break;
                        }
                        string str = j.ToString();
                        if (!string.IsNullOrEmpty(fields[1].Trim()))
                        {
                            str += "(" + fields[1] + ")";
                        }
                        // Left-pads the code with zeros to six characters, so "1234" becomes
                        // "001234" before lookup. The failure label was built just above from the
                        // unpadded text.
                        while (fields[1].Length < 6)
                        {
                            fields[1] = "0" + fields[1];
                        }
                        if (!this.CheckIssueCodeIsExist(fields[1].Trim()))
                        {
                            failList.Add("行" + str + "：找不到相关的代码");
                        }
                        else
                        {
                            string issueCode = this.GetIssueMasterTableDB(fields[1].Trim());
                            if (string.IsNullOrEmpty(issueCode))
                            {
                                failList.Add("行" + str + "：找不到相关的名称");
                            }
                            else
                            {
                                string delegateType = this.GetDelegateType(fields[1].Trim());//类型
                                if (string.IsNullOrEmpty(delegateType))
                                {
                                    failList.Add("行" + str + "：找不到相关的类型");
                                }
                                else
                                {
                                    string marketCode = this.GetMarketCode(fields[1].Trim());
                                    if (string.IsNullOrEmpty(marketCode))
                                    {
                                        failList.Add("行" + str + "：找不到相关的市场");
                                    }
                                    else
                                    {
                                        string marketName = this.GetMarketName(marketCode);
                                        if (string.IsNullOrEmpty(marketName.Trim()))
                                        {
                                            failList.Add("行" + str + "：找不到相关的市场");
                                        }
                                        else
                                        {
                                            // Only field indices 0, 1 and 5 to 8 are mapped.
                                            // Fields 2 to 4 are ignored in favour of the looked-up
                                            // name, type and market. A line shorter than nine
                                            // fields leaves the missing columns unset, because the
                                            // loop never reaches those indices.
                                            dataRow = dataTable.NewRow();
                                            for (int i = 0; i < length; i++)
                                            {
                                                if (i == 0)
                                                {
                                                    dataRow["ContentNo"] = fields[i].Trim();
                                                    // PortfolioID does not come from the file; every
                                                    // accepted row gets the value from m_Dr.
                                                    dataRow["PortfolioID"] = (m_Dr["PortfolioID"]);
                                                }
                                                else if (i == 1)
                                                {
                                                    dataRow["IssueCode"] = fields[i].Trim();
                                                    dataRow["IssueShortLocalName"] = issueCode;
                                                    dataRow["Type"] = delegateType;
                                                    dataRow["MarketCode"] = marketCode;
                                                    dataRow["MarketName"] = marketName;
                                                }
                                                else if (i == 5)
                                                {
                                                    while (!CheckNumber(fields[1], ref fields[i], ref deliverys, ref deliverysCheck)) ;
                                                    // By this point fields[5] has passed CheckNumber.
                                                    // The loop above re-runs it, and so reopens
                                                    // InputQuantity after a cancel, until it returns
                                                    // true.
                                                    dataRow["Quantity"] = fields[i];
                                                }
                                                else if (i == 6)
                                                {
                                                    // Only the exact two characters are accepted,
                                                    // without trimming. Anything else, including an
                                                    // empty field, goes to the buy/sell prompt.
                                                    if (fields[i] == "买" || fields[i] == "卖")
                                                    {
                                                        dataRow["BuySell"] = fields[i];
                                                    }
                                                    else
                                                    {
                                                        // The prompt loops until it returns OK, so the user
                                                        // must choose. If its checkbox is left unticked, the
                                                        // next unrecognised line prompts again, and this
                                                        // line uses the value just chosen.
                                                        if (!IsBuySell)
                                                        {
                                                            SelectBuySell importSelectBuySell = new SelectBuySell();
                                                            importSelectBuySell.ErrorMessage = fields[1].Trim() + "无法获取买卖，输入买卖";
                                                            while (importSelectBuySell.ShowDialog() != DialogResult.OK) ;
                                                            IsBuySell = importSelectBuySell.buySellCheckBox.Checked;
                                                            buySellValue = importSelectBuySell.BuySell;
                                                        }
                                                        dataRow["BuySell"] = buySellValue;
                                                    }
                                                }
                                                else if (i == 7)
                                                {
                                                    // An empty price is stored as empty. Otherwise the
                                                    // price is reformatted to as many decimals as the
                                                    // absolute PriceExponent: with -2, "30" becomes
                                                    // "30.00". A non-numeric price makes double.Parse
                                                    // throw, which clears the whole table in the catch
                                                    // below.
                                                    if (fields[i] == string.Empty || fields[i] == null)
                                                    {
                                                        dataRow["Price"] = fields[i];
                                                    }
                                                    else
                                                    {
                                                        int value2 = Math.Abs(this.GetRoundDegit(fields[1]));
                                                        string format = "F" + value2;
                                                        dataRow["Price"] = double.Parse(fields[i]).ToString(format);
                                                    }
                                                }
                                                else if (i == 8)
                                                {
                                                    // CheckAccount accepts blank accounts, so an empty
                                                    // field stays empty and only a non-empty unknown
                                                    // code triggers the prompt or the remembered
                                                    // account.
                                                    if (!CheckAccount(fields[i].Trim()))
                                                    {
                                                        if (!isAccountNumber)
                                                        {
                                                            SelectAccountCode importSelectAccountCode = new SelectAccountCode();
                                                            importSelectAccountCode.ErrorMessage = fields[1].Trim() + "无法找到相关账号，请选择一个可用的。";
                                                            while (importSelectAccountCode.ShowDialog() != DialogResult.OK) ;
                                                            isAccountNumber = importSelectAccountCode.accountCodeCheckBox.Checked;
                                                            accountNumber = importSelectAccountCode.AccountCode;
                                                        }
                                                        fields[i] = accountNumber;
                                                    }
                                                    dataRow["AccountCode"] = fields[i];
                                                }
                                            }
                                            dataTable.Rows.Add(dataRow);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    streamReader.Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception on any line logs it and shows a message. IOException gets the
                // fixed "file in use" text, and other exceptions show their own message. The catch
                // then clears every row parsed so far, so callers never get a partial table, while
                // failList keeps the entries gathered before the failure.
                SMExceptionLog.RecordDTSClientExceptionLog(GetType().Name, ex);
                MessageBox.Show(ex is IOException ? "文件正被使用" : ex.Message, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dataTable.Clear();
            }
            return dataTable;
        }

        /// <summary>
        /// 模板
        /// </summary>
        private DataTable GetTemplateDataFromCsv(string FilePath)
        {
            int length = 0;
            DataTable dataTable = DataAccess.Data.GetDataTable.GetExportInventoryOrderTable();
            DataRow dataRow = null;
            string filePath = FilePath;
            bool deliverysCheck = false;
            string deliverys = "";
            string buySellValue = "";
            bool IsBuySell = false;
            bool isAccountNumber = false;
            string accountNumber = "";
            try
            {
                using (StreamReader streamReader = new StreamReader(filePath, Encoding.Default))
                {
                    // Failure entries here start with "行" followed by the trimmed issue code, not
                    // a line number, so two bad lines with the same code look identical.
                    this.m_TemplatefailList = new List<string>();
                    string line;
                    while ((line = streamReader.ReadLine()) != null)
                    {
                        string[] fields = line.Split(new char[] { ',' });
                        length = fields.Length;
                        if (length < 2)  //多敲回车生成异常问题
                        {
                            break;
                        }
                        // Short lines are padded to nine empty fields, so the fixed indices below
                        // never go out of range. A six-field line therefore gets an empty
                        // buy/sell, which prompts, plus an empty price and an empty account, which
                        // are both accepted.
                        if (length < 9)
                        {
                            Array.Resize(ref fields, 9);
                            for (int k = length; k < 9; k++)
                            {
                                fields[k] = string.Empty;
                            }
                        }
                        if (!CheckIssueCodeIsExist(fields[1].Trim()))
                        {
                            m_TemplatefailList.Add("行" + fields[1].Trim() + "：找不到相关的IssueCode");
                        }
                        else
                        {
                            string issueCode = GetIssueMasterTableDB(fields[1].Trim());//名称
                            if (string.IsNullOrEmpty(issueCode))
                            {
                                m_TemplatefailList.Add("行" + fields[1].Trim() + "：找不到相关的名称");
                            }
                            else
                            {
                                string delegateType = GetDelegateType(fields[1].Trim());//类型
                                if (string.IsNullOrEmpty(delegateType))
                                {
                                    m_TemplatefailList.Add("行" + fields[1].Trim() + "：找不到相关的类型");
                                }
                                else
                                {
                                    string marketCode = GetMarketCode(fields[1].Trim());//市场
                                    if (string.IsNullOrEmpty(marketCode))
                                    {
                                        m_TemplatefailList.Add("行" + fields[1].Trim() + "：找不到相关的市场");
                                    }
                                    else
                                    {
                                        string marketName = GetMarketName(marketCode);
                                        if (string.IsNullOrEmpty(marketName))
                                        {
                                            m_TemplatefailList.Add("行" + fields[1].Trim() + "：找不到相关的市场");
                                        }
                                        else
                                        {
                                            dataRow = dataTable.NewRow();
                                            dataRow["InventoryOrderNo"] = fields[0].Trim();
                                            dataRow["IssueCode"] = fields[1].Trim();
                                            dataRow["Name"] = issueCode;
                                            dataRow["MarketCode"] = marketCode;
                                            dataRow["MarketName"] = marketName;
                                            dataRow["Type"] = delegateType;
                                            while (!CheckNumber(fields[1].Trim(), ref fields[5], ref deliverys, ref deliverysCheck)) ;
                                            // The loop above repeats CheckNumber until the
                                            // quantity is accepted, exactly as in the custom
                                            // parser.
                                            dataRow["Quantity"] = fields[5];
                                            // Unlike the custom parser, the value is trimmed first
                                            // and "-1" is also accepted as a buy/sell value.
                                            if (fields[6].Trim() == "卖" || fields[6].Trim() == "买" || fields[6].Trim() == "-1")
                                            {
                                                dataRow["BuySell"] = fields[6].Trim();
                                            }
                                            else
                                            {
                                                if (!IsBuySell)
                                                {
                                                    SelectBuySell importSelectBuySell = new SelectBuySell();
                                                    importSelectBuySell.ErrorMessage = fields[6].Trim() + "无法获取买卖，输入买卖";
                                                    while (importSelectBuySell.ShowDialog() != DialogResult.OK) ;
                                                    IsBuySell = importSelectBuySell.buySellCheckBox.Checked;
                                                    buySellValue = importSelectBuySell.BuySell;
                                                }
                                                dataRow["BuySell"] = buySellValue;
                                            }
                                            if (fields[7].Trim() == string.Empty || fields[7].Trim() == null)
                                            {
                                                dataRow["Price"] = fields[7].Trim();
                                            }
                                            else
                                            {
                                                // Same price formatting as the custom parser: the
                                                // decimal count comes from the absolute value of
                                                // GetRoundDegit for this issue code.
                                                int value2 = Math.Abs(GetRoundDegit(fields[1].Trim()));
                                                string format = "F" + value2;
                                                dataRow["Price"] = double.Parse(fields[7].Trim()).ToString(format);
                                            }
                                            // A non-empty account missing from DtAccountType is
                                            // replaced, either by prompting or by the account
                                            // remembered from an earlier ticked prompt.
                                            if (!CheckAccount(fields[8].Trim()))
                                            {
                                                if (!isAccountNumber)
                                                {
                                                    SelectAccountCode importSelectAccountCode = new SelectAccountCode();
                                                    importSelectAccountCode.ErrorMessage = fields[8].Trim() + "无法找到相关账号，请选择一个可用的。";
                                                    while (importSelectAccountCode.ShowDialog() != DialogResult.OK) ;
                                                    isAccountNumber = importSelectAccountCode.accountCodeCheckBox.Checked;
                                                    accountNumber = importSelectAccountCode.AccountCode;
                                                }
                                                fields[8] = accountNumber;
                                            }
                                            dataRow["AccountCode"] = fields[8].Trim();
                                            dataTable.Rows.Add(dataRow);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    streamReader.Close();
                }
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordDTSClientExceptionLog(GetType().Name, ex);
                MessageBox.Show(ex is IOException ? "文件正被使用" : ex.Message, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                dataTable.Clear();
            }
            return dataTable;
        }

        /// <summary>
        /// Returns the trimmed MarketCode of the first matching DtIssueMarket row, or an empty
        /// string when the issue has no market row.
        /// </summary>
        private string GetMarketCode(string IssueCode)
        {
            DataTable dtIssueMarket = GetDataTable.DtIssueMarket;
            DataRow[] issueMarketRows = dtIssueMarket.Select("IssueCode = '" + IssueCode + "'");
            if (issueMarketRows.Length < 1)
            {
                return string.Empty;
            }
            return issueMarketRows[0]["MarketCode"].ToString().Trim();
        }

        /// <summary>
        /// Blank input counts as valid. Otherwise it is a linear, whitespace-insensitive match
        /// against the AccountCode column of a copy of DtAccountType.
        /// </summary>
        private bool CheckAccount(string accountCode)
        {
            if (accountCode == null || accountCode.Trim() == string.Empty)
            {
                return true;
            }
            DataTable dtAccountType = GetDataTable.DtAccountType.Copy();
            foreach (DataRow dataRow in dtAccountType.Rows)
            {
                if (dataRow["AccountCode"].ToString().Trim() == accountCode.Trim())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Follows the issue row to its product row, matching ProductCode, PriorMarket as
        /// MarketCode, and UnderlyingAssetCode, and returns its PriceExponent. It returns 0 when
        /// either lookup finds nothing or the exponent is not an integer, because a failed TryParse
        /// leaves result at 0.
        /// </summary>
        private int GetRoundDegit(string issueCode)
        {
            DataRow[] issueRows = GetDataTable.DtIssueCode.Select("IssueCode='" + issueCode + "'");
            int result = 0;
            if (issueRows.Length > 0)
            {
                string filterExpression = string.Format("ProductCode='{0}' AND MarketCode='{1}' AND UnderlyingAssetCode='{2}'", issueRows[0]["ProductCode"].ToString(), issueRows[0]["PriorMarket"].ToString(), issueRows[0]["UnderlyingAssetCode"].ToString());
                DataRow[] productRows = GetDataTable.DtProductMaster.Select(filterExpression);
                if (productRows.Length > 0 && int.TryParse(productRows[0]["PriceExponent"].ToString(), out result))
                {
                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the short local name of the first matching issue row. An empty string stands for
        /// both "no such issue" and a DBNull name, and callers treat both as a failed name lookup.
        /// </summary>
        private string GetIssueMasterTableDB(string issueCode)
        {
            DataTable dtIssueCode = GetDataTable.DtIssueCode;
            DataRow[] issueRows = dtIssueCode.Select("IssueCode ='" + issueCode + "'");
            if (issueRows.Length > 0)
            {
                if (issueRows[0]["IssueShortLocalName"] == DBNull.Value)
                {
                    return string.Empty;
                }
                return issueRows[0]["IssueShortLocalName"].ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Maps the issue's product code to a type label. Unlisted codes and "31" both return an
        /// empty string, so such issues are rejected with the "type not found" message.
        /// </summary>
        private string GetDelegateType(string issueCode)
        {
            DataTable dtIssueCode = GetDataTable.DtIssueCode;
            DataRow[] issueRows = dtIssueCode.Select("IssueCode='" + issueCode + "'");
            if (issueRows.Length < 1)
            {
                return string.Empty;
            }
            switch (issueRows[0]["ProductCode"].ToString().Trim())
            {
                case "02":
                    return "权证";
                case "03":
                    return "基金";
                case "10":
                    return "股票";
                case "21":
                    return "期货";
                case "31":
                    return "";
                case "26":
                    return "商品套利";
                case "36":
                    return "套利";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns the short local market name for a market code, or an empty string when no row
        /// matches.
        /// </summary>
        private string GetMarketName(string marketCode)
        {
            DataTable dtMarketCode = GetDataTable.DtMarketCode;
            DataRow[] marketRows = dtMarketCode.Select("MarketCode='" + marketCode + "'");
            if (marketRows.Length < 1)
            {
                return string.Empty;
            }
            return marketRows[0]["MarketShortLocalName"].ToString();
        }

        private bool CheckIssueCodeIsExist(string issueCode)
        {
            DataTable dtIssueCode = GetDataTable.DtIssueCode;
            return dtIssueCode.Select("IssueCode = '" + issueCode.Trim() + "'").Length > 0;
        }

        /// <summary>
        /// Returns true when value may be used as the quantity. A non-numeric value is first
        /// replaced by "0", since a failed TryParse leaves 0. Without a numeric EvenLot for the
        /// issue, any value is accepted. With EvenLot 100, "300" gives 3 lots and passes; "250"
        /// gives 2.5 and needs correcting.
        /// </summary>
        private bool CheckNumber(string issueCode, ref string value, ref string foreverQuantity, ref bool quantityCheck)
        {
            double parsedQuantity = 0;
            if (!double.TryParse(value, out parsedQuantity))
            {
                value = parsedQuantity.ToString();
            }
            DataTable dtIssueMarket = GetDataTable.DtIssueMarket;
            DataRow[] issueMarketRows = dtIssueMarket.Select("IssueCode='" + issueCode + "'");
            double evenLot;
            if (issueMarketRows.Length > 0 && double.TryParse(issueMarketRows[0]["EvenLot"].ToString(), out evenLot))
            {
                double lotCount = double.Parse(value) / evenLot;
                int wholeLotCount = (int)lotCount;
                if ((double)wholeLotCount != lotCount)
                {
                    // A remembered quantity (quantityCheck set by an earlier ticked prompt) is
                    // used silently, but only if it is also a whole multiple of this issue's lot.
                    // Otherwise the prompt opens.
                    if (quantityCheck)
                    {
                        if (!double.TryParse(foreverQuantity, out parsedQuantity))
                        {
                            foreverQuantity = parsedQuantity.ToString();
                        }
                        lotCount = double.Parse(foreverQuantity) / evenLot;
                        wholeLotCount = (int)lotCount;
                        if ((double)wholeLotCount == lotCount)
                        {
                            value = foreverQuantity;
                            return true;
                        }
                    }
                    // On OK the entered quantity is taken as is and returns true, with no re-check
                    // against the lot. It is stored in foreverQuantity, and the checkbox decides
                    // whether later lines reuse it. A cancel returns false, so the caller's loop
                    // shows the prompt again.
                    InputQuantity inputQuantity = new InputQuantity();
                    inputQuantity.ErrorMessage = "请确保" + issueCode + "输入的数量必须是" + evenLot + "的整数倍!";
                    inputQuantity.IssueCode = issueCode;
                    if (inputQuantity.ShowDialog() == DialogResult.OK)
                    {
                        quantityCheck = inputQuantity.quantityCheckBox.Checked;
                        value = inputQuantity.Quantity;
                        foreverQuantity = value;
                        return true;
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The Load and FormClosing handlers only write log lines and do not affect the import.
        /// </summary>
        private void NewImportDialog_Load(object sender, EventArgs e)
        {
            log.Info("form load");
        }

        private void NewImportDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
        }

        /// <summary>
        /// Writes a one-line sample CSV to the application folder, replacing any earlier copy,
        /// using the same Encoding.Default the parsers read with. It then opens the file in
        /// Notepad. Its column order matches the indices the parsers use: 0 row number, 1 issue
        /// code, 5 quantity, 6 buy/sell, 7 price, 8 account.
        /// </summary>
        private void buttonDemo_Click(object sender, EventArgs e)
        {
            string demoFilePath = Application.StartupPath + "\\importDemo.csv";
            if (File.Exists(demoFilePath))
            {
                File.Delete(demoFilePath);
            }
            using (StreamWriter streamWriter = new StreamWriter(demoFilePath, false, Encoding.Default))
            {
                streamWriter.Write("1,600000,浦发银行,上海证交所,股票,500,卖,30,1236-001");
            }
            System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo();
            processStartInfo.Arguments = demoFilePath;
            processStartInfo.FileName = "notepad.exe";
            processStartInfo.RedirectStandardOutput = true;
            processStartInfo.CreateNoWindow = true;
            processStartInfo.UseShellExecute = false;
            processStartInfo.RedirectStandardOutput = true;
            processStartInfo.UseShellExecute = false;
            // A failure to start Notepad is only logged. The sample file has already been written
            // and stays in place.
            try
            {
                System.Diagnostics.Process.Start(processStartInfo);
            }
            catch (Exception ex)
            {
                log.Info(ex.Message);
            }
        }
    }
}
