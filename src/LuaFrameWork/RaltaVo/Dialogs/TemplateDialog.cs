/*
 * Edits one inventory template, which is a header (name, type, related index and description) plus
 * a list of orders, each with code, market, quantity, buy/sell side, price and account. The
 * TemplateActionType given to the constructor decides how the Load handler fills the list and its
 * backing table m_GlacialListData, and which header SQL runs on OK. Adding, editing or deleting an
 * order changes the list item and, when one matches, a row in m_GlacialListData paired with it by
 * order number. In Edit, Import and Update that row's state (Added, Modified or Deleted) later
 * picks the INSERT, UPDATE or DELETE sent for it, while New inserts every remaining row. OK writes
 * the header on the UI thread, then sends the order rows from a background delegate call whose
 * callback re-enables the form and closes the dialog on success. While that save runs, ControlBox
 * is false, and FormClosing checks this to refuse closing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DataAccess.Data;
using GlacialComponents.Controls;
using RaltaVo.Language;
using log4net;
using LuaFrameWork;
using String = RaltaVo.Language.String;


namespace RaltaVo.Dialogs
{
	/// <summary>
	/// Modal dialog whose behaviour is fixed by the TemplateActionType passed to the constructor.
	/// Callers set InventoryModelID, SelectedTemplateRow, IndexName or ImportDataDT before showing
	/// it, because TemplateDialog_Load reads them when the form loads.
	/// </summary>
	public class TemplateDialog : BaseDialog
	{
		/// <summary>
		/// Model ID of the template being saved. It starts empty. The caller supplies it for the
		/// other modes, and SaveNewTemplate assigns it in New mode. Every order INSERT, UPDATE and
		/// DELETE built in this dialog keys on this value, not on the InventoryModelID column of
		/// the backing rows.
		/// </summary>
		private string m_inventoryModelID = "";
		/// <summary>
		/// Display name of the related index. InitEditData uses it to preselect comboBoxIndex by
		/// prefix match, and an empty or blank name leaves no index selected.
		/// </summary>
		private string m_IndexName = "";

		/// <summary>
		/// Read only by WriteData, which looks up a table named "Delegate" in this DataSet.
		/// </summary>
		private System.Data.DataSet m_DTSDS = new System.Data.DataSet();
        /// <summary>
        /// Signature of the background order save: no arguments and no result. This lets it wrap
        /// ProcSaveGlacialListDelegetData and be started with BeginInvoke from buttonOK_Click, with
        /// CallBackMethod as its completion callback.
        /// </summary>
        private delegate void ProcSaveGlacialListDelegetDataDelegate();
		#region enum
		/// <summary>
		/// Mode the dialog is opened in. It selects how TemplateDialog_Load fills the list, which
		/// header save buttonOK_Click runs, and which branch SaveGlacialListDelegetData takes when
		/// sending the order rows.
		/// </summary>
		public enum TemplateActionType
		{
			New, //模板窗口由新建模式打开
			Edit, //模板窗口由编辑模式打开
			Import,//从NEWIOV导入数据模式
            Update//更新模式
		}
		#endregion

		#region fields.

        /// <summary>
        /// Logger named after the declaring type. The Load and FormClosing handlers write info
        /// entries to it.
        /// </summary>
        protected readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonEdit;
		private System.Windows.Forms.Button buttonDel;
		private System.Windows.Forms.Button buttonMulEdit;
		private System.Windows.Forms.Button buttonExplort;
		/// <summary>
		/// Order list shown to the user. Column 0 holds the order number, followed by code, name,
		/// market (with the market code kept in that subitem's Tag), type, quantity, buy/sell text,
		/// price and account. The list's own Tag holds the model ID in Edit, Import and Update, and
		/// the edit and delete lookups filter on it.
		/// </summary>
		private GlacialComponents.Controls.GlacialList glacialListDeleget;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		public System.Windows.Forms.TextBox textBoxName;
		public System.Windows.Forms.TextBox textBoxType;
		public System.Windows.Forms.TextBox textBoxDescriptin;
        private SaveFileDialog saveFileDialog1;
        /// <summary>
        /// Bound in Load to the cached index table. Its SelectedValue is the IndexCode that the
        /// header saves write as BaseIndexCode.
        /// </summary>
        public ComboBox comboBoxIndex;
        private Button buttonImport;
		/// <summary>
		/// Set once in the constructor and never changed. It is read on the UI thread and also on
		/// the background thread by SaveGlacialListDelegetData.
		/// </summary>
		private TemplateActionType m_TemplateAction;
		/// <summary>
		/// Read only by WriteData, which parses it as an int for every row it writes.
		/// </summary>
		private string m_TemplateID;
		#endregion

		#region properties
		/// <summary>
		/// 当前模板的Template ID
		/// </summary>
		public string TemplateID
		{
			get{return m_TemplateID;}
			set{m_TemplateID = value;}
		}

		/// <summary>
		/// 从前台传入的选中模板行
		/// </summary>
		private DataRow m_drSelectedTemplate;
		/// <summary>
		/// Row for the template chosen by the caller. InitEditData reads ModelCode, ModelType,
		/// ModelDescription and InventoryModelID from it, so it must be set before an Edit-mode
		/// dialog loads.
		/// </summary>
		public DataRow SelectedTemplateRow
		{
			get{return m_drSelectedTemplate;}
			set{m_drSelectedTemplate = value;}
		}
		/// <summary>
		/// 从前台传入的库存模板ID
		/// </summary>
		public string InventoryModelID
		{
			get{return m_inventoryModelID;}
			set{m_inventoryModelID = value;}
		}

		/// <summary>
		/// 从前台传入的IndexName
		/// </summary>
		public string IndexName
		{
		    get { return m_IndexName; }
		    set { m_IndexName = value; }
		}
		
	    /// <summary>
		/// 从NEWIOV传入的要导入的Data数据DataTable
		/// </summary>
        public DataTable ImportDataDT
        {
            get { return m_ImportDataDT; }
            set { m_ImportDataDT = value; }
        }
        /// <summary>
        /// 点击确认时的比较旧数据
        /// </summary>
        public DataTable OldDataDt
        {
            get { return m_OldDataDt; }
            set { m_OldDataDt = value; }
        }
        /// <summary>
        /// 主界面Glacail列表
        /// </summary>
        public DataTable GlacialListData
        {
            get { return m_GlacialListData; }
            set { m_GlacialListData = value; }
        }
        #endregion

        /// <summary>
        /// Rows to import. InitImportData reads IssueCode, Name, MarketName, MarketCode, Type,
        /// Quantity, BuySell (as the display text 买 or 卖), Price and AccountCode from each row. It
        /// starts as an empty table with no rows, so InitImportData adds nothing until a table is
        /// supplied.
        /// </summary>
        private DataTable m_ImportDataDT = new DataTable();  
        /// <summary>
        /// Exposed through OldDataDt. Besides this initial empty table, it is only assigned in
        /// BindHistoryData.
        /// </summary>
        private DataTable m_OldDataDt = new DataTable();
        /// <summary>
        /// Backing table for the order list. Load adds its columns in New and Update mode, while
        /// Edit and Import replace it with the queried order rows. That replacement can be null
        /// when the query fails, which is why several handlers check for null before using it.
        /// </summary>
        private DataTable m_GlacialListData = new DataTable();
		/// <summary>
		/// InitializeComponent runs first so every control exists. The action is only stored here,
		/// and all data loading waits for the Load event.
		/// </summary>
		public TemplateDialog(TemplateActionType action)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			m_TemplateAction = action;
			
			
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so this branch runs only if something
			// else sets it.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// Designer layout. It builds the header fields, the nine-column order list and the
		/// buttons, and wires the click, Load, FormClosing and index-change handlers. The column
		/// order set here is the SubItems index every method in this dialog relies on, for example
		/// SubItems[5] for quantity and SubItems[8] for account. buttonOK has no DialogResult of
		/// its own, so only CallBackMethod closes the dialog with OK.
		/// </summary>
		private void InitializeComponent()
		{
			GlacialComponents.Controls.GLColumn columnOrderNo = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn columnCode = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn columnName = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn columnMarket = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn columnType = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn columnQuantity = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn columnBuySell = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn columnPrice = new GlacialComponents.Controls.GLColumn();
			GlacialComponents.Controls.GLColumn columnAccount = new GlacialComponents.Controls.GLColumn();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxType = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxDescriptin = new System.Windows.Forms.TextBox();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonEdit = new System.Windows.Forms.Button();
			this.buttonDel = new System.Windows.Forms.Button();
			this.buttonMulEdit = new System.Windows.Forms.Button();
			this.buttonExplort = new System.Windows.Forms.Button();
			this.glacialListDeleget = new GlacialComponents.Controls.GlacialList();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.comboBoxIndex = new System.Windows.Forms.ComboBox();
			this.buttonImport = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(18, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "名称";
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(66, 17);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(148, 21);
			this.textBoxName.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(274, 19);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(29, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "类型";
			// 
			// textBoxType
			// 
			this.textBoxType.Location = new System.Drawing.Point(311, 17);
			this.textBoxType.Name = "textBoxType";
			this.textBoxType.Size = new System.Drawing.Size(148, 21);
			this.textBoxType.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(500, 19);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 12);
			this.label3.TabIndex = 4;
			this.label3.Text = "相关指数";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(18, 54);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(29, 12);
			this.label4.TabIndex = 6;
			this.label4.Text = "说明";
			// 
			// textBoxDescriptin
			// 
			this.textBoxDescriptin.Location = new System.Drawing.Point(66, 51);
			this.textBoxDescriptin.Multiline = true;
			this.textBoxDescriptin.Name = "textBoxDescriptin";
			this.textBoxDescriptin.Size = new System.Drawing.Size(655, 108);
			this.textBoxDescriptin.TabIndex = 7;
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(66, 174);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(75, 22);
			this.buttonAdd.TabIndex = 8;
			this.buttonAdd.Text = "新增委托";
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonEdit
			// 
			this.buttonEdit.Location = new System.Drawing.Point(182, 174);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(75, 22);
			this.buttonEdit.TabIndex = 9;
			this.buttonEdit.Text = "修改委托";
			this.buttonEdit.UseVisualStyleBackColor = true;
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// buttonDel
			// 
			this.buttonDel.Location = new System.Drawing.Point(298, 174);
			this.buttonDel.Name = "buttonDel";
			this.buttonDel.Size = new System.Drawing.Size(75, 22);
			this.buttonDel.TabIndex = 10;
			this.buttonDel.Text = "删除委托";
			this.buttonDel.UseVisualStyleBackColor = true;
			this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
			// 
			// buttonMulEdit
			// 
			this.buttonMulEdit.Location = new System.Drawing.Point(414, 174);
			this.buttonMulEdit.Name = "buttonMulEdit";
			this.buttonMulEdit.Size = new System.Drawing.Size(75, 22);
			this.buttonMulEdit.TabIndex = 11;
			this.buttonMulEdit.Text = "多单修改";
			this.buttonMulEdit.UseVisualStyleBackColor = true;
			this.buttonMulEdit.Click += new System.EventHandler(this.buttonMulEdit_Click);
			// 
			// buttonExplort
			// 
			this.buttonExplort.Location = new System.Drawing.Point(646, 174);
			this.buttonExplort.Name = "buttonExplort";
			this.buttonExplort.Size = new System.Drawing.Size(75, 22);
			this.buttonExplort.TabIndex = 12;
			this.buttonExplort.Text = "导出";
			this.buttonExplort.UseVisualStyleBackColor = true;
			this.buttonExplort.Click += new System.EventHandler(this.buttonExplort_Click);
			// 
			// glacialListDeleget
			// 
			this.glacialListDeleget.AllowColumnResize = true;
			this.glacialListDeleget.AllowMultiselect = true;
			this.glacialListDeleget.AlternateBackground = System.Drawing.Color.DarkMagenta;
			this.glacialListDeleget.AlternatingColors = false;
			this.glacialListDeleget.AutoHeight = false;
			this.glacialListDeleget.BackColor = System.Drawing.SystemColors.ControlText;
			this.glacialListDeleget.BackgroundStretchToFit = true;
			columnOrderNo.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			columnOrderNo.CheckBoxes = false;
			columnOrderNo.DecimalDigit = 0;
			columnOrderNo.ImageIndex = -1;
			columnOrderNo.Name = "Column1";
			columnOrderNo.NumericSort = false;
			columnOrderNo.RowTextAlignment = System.Drawing.ContentAlignment.MiddleRight;
			columnOrderNo.Text = "序号";
			columnOrderNo.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			columnOrderNo.Width = 40;
			columnCode.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			columnCode.CheckBoxes = false;
			columnCode.DecimalDigit = 0;
			columnCode.ImageIndex = -1;
			columnCode.Name = "Column2";
			columnCode.NumericSort = false;
			columnCode.RowTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			columnCode.Text = "代码";
			columnCode.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			columnCode.Width = 99;
			columnName.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			columnName.CheckBoxes = false;
			columnName.DecimalDigit = 0;
			columnName.ImageIndex = -1;
			columnName.Name = "Column3";
			columnName.NumericSort = false;
			columnName.RowTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			columnName.Text = "名称";
			columnName.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			columnName.Width = 99;
			columnMarket.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			columnMarket.CheckBoxes = false;
			columnMarket.DecimalDigit = 0;
			columnMarket.ImageIndex = -1;
			columnMarket.Name = "Column4";
			columnMarket.NumericSort = false;
			columnMarket.RowTextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			columnMarket.Text = "市场";
			columnMarket.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			columnMarket.Width = 99;
			columnType.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			columnType.CheckBoxes = false;
			columnType.DecimalDigit = 0;
			columnType.ImageIndex = -1;
			columnType.Name = "Column1x";
			columnType.NumericSort = false;
			columnType.RowTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			columnType.Text = "类型";
			columnType.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			columnType.Width = 50;
			columnQuantity.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			columnQuantity.CheckBoxes = false;
			columnQuantity.DecimalDigit = 0;
			columnQuantity.ImageIndex = -1;
			columnQuantity.Name = "Column5";
			columnQuantity.NumericSort = false;
			columnQuantity.RowTextAlignment = System.Drawing.ContentAlignment.MiddleRight;
			columnQuantity.Text = "数量";
			columnQuantity.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			columnQuantity.Width = 50;
			columnBuySell.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			columnBuySell.CheckBoxes = false;
			columnBuySell.DecimalDigit = 0;
			columnBuySell.ImageIndex = -1;
			columnBuySell.Name = "Column6";
			columnBuySell.NumericSort = false;
			columnBuySell.RowTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			columnBuySell.Text = "买卖";
			columnBuySell.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			columnBuySell.Width = 50;
			columnPrice.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			columnPrice.CheckBoxes = false;
			columnPrice.DecimalDigit = 0;
			columnPrice.ImageIndex = -1;
			columnPrice.Name = "Column7";
			columnPrice.NumericSort = false;
			columnPrice.RowTextAlignment = System.Drawing.ContentAlignment.MiddleRight;
			columnPrice.Text = "价格";
			columnPrice.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			columnPrice.Width = 100;
			columnAccount.ActivatedEmbeddedType = GlacialComponents.Controls.GLActivatedEmbeddedTypes.None;
			columnAccount.CheckBoxes = false;
			columnAccount.DecimalDigit = 0;
			columnAccount.ImageIndex = -1;
			columnAccount.Name = "Column1xx";
			columnAccount.NumericSort = false;
			columnAccount.RowTextAlignment = System.Drawing.ContentAlignment.MiddleRight;
			columnAccount.Text = "账号";
			columnAccount.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
			columnAccount.Width = 100;
			this.glacialListDeleget.Columns.AddRange(new GlacialComponents.Controls.GLColumn[] {
				columnOrderNo,
				columnCode,
				columnName,
				columnMarket,
				columnType,
				columnQuantity,
				columnBuySell,
				columnPrice,
				columnAccount});
			this.glacialListDeleget.ControlStyle = GlacialComponents.Controls.GLControlStyles.SuperFlat;
			this.glacialListDeleget.Font = new System.Drawing.Font("宋体", 10.5F);
			this.glacialListDeleget.ForeColor = System.Drawing.Color.Aqua;
			this.glacialListDeleget.FullRowSelect = true;
			this.glacialListDeleget.GridColor = System.Drawing.Color.Maroon;
			this.glacialListDeleget.GridLines = GlacialComponents.Controls.GLGridLines.gridBoth;
			this.glacialListDeleget.GridLineStyle = GlacialComponents.Controls.GLGridLineStyles.gridSolid;
			this.glacialListDeleget.GridTypes = GlacialComponents.Controls.GLGridTypes.gridOnExists;
			this.glacialListDeleget.HeaderHeight = 22;
			this.glacialListDeleget.HeaderVisible = true;
			this.glacialListDeleget.HeaderWordWrap = false;
			this.glacialListDeleget.HotColumnTracking = false;
			this.glacialListDeleget.HotItemTracking = false;
			this.glacialListDeleget.HotTrackingColor = System.Drawing.Color.LightGray;
			this.glacialListDeleget.HoverEvents = false;
			this.glacialListDeleget.HoverTime = 1;
			this.glacialListDeleget.ImageList = null;
			this.glacialListDeleget.ItemHeight = 20;
			this.glacialListDeleget.ItemWordWrap = false;
			this.glacialListDeleget.Location = new System.Drawing.Point(21, 210);
			this.glacialListDeleget.Name = "glacialListDeleget";
			this.glacialListDeleget.RightButtonMenu = null;
			this.glacialListDeleget.Selectable = true;
			this.glacialListDeleget.SelectedTextColor = System.Drawing.Color.White;
			this.glacialListDeleget.SelectionColor = System.Drawing.Color.DimGray;
			this.glacialListDeleget.ShowBorder = false;
			this.glacialListDeleget.ShowFocusRect = false;
			this.glacialListDeleget.Size = new System.Drawing.Size(700, 263);
			this.glacialListDeleget.SortType = GlacialComponents.Controls.SortTypes.InsertionSort;
			this.glacialListDeleget.SuperFlatHeaderColor = System.Drawing.Color.Black;
			this.glacialListDeleget.TabIndex = 13;
			this.glacialListDeleget.Text = "glacialList2";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(565, 490);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 22);
			this.buttonOK.TabIndex = 14;
			this.buttonOK.Text = "确定";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(646, 490);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 22);
			this.buttonCancel.TabIndex = 15;
			this.buttonCancel.Text = "取消";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "csv";
			this.saveFileDialog1.Filter = "*.csv|*.csv";
			// 
			// comboBoxIndex
			// 
			this.comboBoxIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxIndex.FormattingEnabled = true;
			this.comboBoxIndex.Location = new System.Drawing.Point(565, 17);
			this.comboBoxIndex.Name = "comboBoxIndex";
			this.comboBoxIndex.Size = new System.Drawing.Size(156, 20);
			this.comboBoxIndex.TabIndex = 16;
			this.comboBoxIndex.SelectedIndexChanged += new System.EventHandler(this.comboBoxIndex_SelectedIndexChanged);
			// 
			// buttonImport
			// 
			this.buttonImport.Location = new System.Drawing.Point(530, 174);
			this.buttonImport.Name = "buttonImport";
			this.buttonImport.Size = new System.Drawing.Size(75, 22);
			this.buttonImport.TabIndex = 12;
			this.buttonImport.Text = "导入";
			this.buttonImport.UseVisualStyleBackColor = true;
			this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
			// 
			// TemplateDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(748, 522);
			this.Controls.Add(this.comboBoxIndex);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.glacialListDeleget);
			this.Controls.Add(this.buttonImport);
			this.Controls.Add(this.buttonExplort);
			this.Controls.Add(this.buttonMulEdit);
			this.Controls.Add(this.buttonDel);
			this.Controls.Add(this.buttonEdit);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.textBoxDescriptin);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBoxType);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.label1);
			this.Name = "TemplateDialog";
			this.Text = "新增";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TemplateDialog_FormClosing);
			this.Load += new System.EventHandler(this.TemplateDialog_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		private static string EscapeSql(string value)
		{
			// Each single quote is doubled so the value can sit inside a quoted SQL literal. For
			// example, O'Neil becomes O''Neil. A null value is returned unchanged.
			return value == null ? value : value.Replace("'", "''");
		}

		/// <summary>
		/// 数值原样写入SQL，非数值按字符串常量写入
		/// </summary>
		private static string SqlNumber(string value)
		{
			decimal number;
			// Values that parse as a number under the invariant culture are emitted unquoted. For
			// example, "100" becomes 100 and "12.5" becomes 12.5. Anything else becomes a quoted,
			// escaped literal: "abc" becomes 'abc' and "" becomes ''.
			if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
			{
				// The text is returned as given, not re-formatted from the parsed decimal, so any
				// leading or trailing spaces that NumberStyles.Number accepts stay in it.
				return value;
			}
			return "'" + EscapeSql(value) + "'";
		}

		/// <summary>
		/// 取该委托的申报类型
		/// </summary>
		/// <param name="issueCode"></param>
		/// <returns></returns>
		private string GetDelegateType(string issueCode)
		{
			//委托类型 02:权证 03：基金 10：股票 21：期货
			DataRow[] drIssueCode = GetDataTable.DtIssueCode.Select("IssueCode='" + issueCode + "'");
			// An IssueCode with no row in the cached issue table gives an empty type, which the
			// list shows as a blank cell.
			if(drIssueCode.Length < 1)
			{
				return "";
			}
			else
			{	
				// Product codes map to an order-type label. Code "31" returns an empty label, the
				// same as an unknown code or an unknown IssueCode.
				switch(drIssueCode[0]["ProductCode"].ToString().Trim())
				{
					case ("02"):	//权证
						return "权证";
					case("03"):		//基金
						return "基金";
					case("10"):		//股票
						return "股票";
					case("21"):		//期货
						return "期货";
					case("31"):     //债券
						return "";
					case("26"):     //商品套利
						return "商品套利";
					case("36"):     //套利
						return "套利";
					default:
						return "";
				}
			}
		}
		/// <summary>
		/// 通过市场代码取得市场名称
		/// </summary>
		/// <param name="marketCode"></param>
		/// <returns></returns>
		private string GetMarketName(string marketCode)
		{
			// Looks up the code in the cached market table and returns the first match's
			// MarketShortLocalName. An unknown code gives an empty string, so the market cell
			// shows blank while the subitem Tag still holds the code.
			DataRow[] drMarketName = GetDataTable.DtMarketCode.Select("MarketCode='" + marketCode + "'");
			if(drMarketName.Length < 1)
			{
				return "";
			}
			else
			{
				return drMarketName[0]["MarketShortLocalName"].ToString();
			}
		}

		/// <summary>
		/// The table to search is a parameter, and every caller here passes
		/// GetDataTable.DtIssueCode. The first row for the code supplies IssueShortLocalName, and
		/// when nothing matches the name is an empty string.
		/// </summary>
		private string GetIssueMasterName(DataTable dt,string issueCode)
		{
			DataRow[] drIssueNameRow = dt.Select("IssueCode='" + issueCode + "'");
			if(drIssueNameRow.Length > 0)
			{
				return drIssueNameRow[0]["IssueShortLocalName"].ToString();
			}
			else
			{
				return "";
			}		
		}

		/// <summary>
		/// 将读取到的数据放入DataTable中
		/// </summary>
		private void WriteData()
		{
			// The Delegate table is cleared first and then refilled from the list items, one row
			// per item in list order. Running it twice therefore never duplicates rows.
			m_DTSDS.Tables["Delegate"].Rows.Clear();
			DataRow dr;
			foreach(GLItem lvi in glacialListDeleget.Items)
			{
				dr = m_DTSDS.Tables["Delegate"].NewRow();
				// m_TemplateID must be numeric, and m_DTSDS must already contain a "Delegate"
				// table. Otherwise the int.Parse or the table lookup throws.
				dr["TemplateID"] = int.Parse(m_TemplateID);
				// ID comes from the item's order-number text and must parse as an int, otherwise
				// int.Parse throws and the rows added so far stay in the table.
				dr["ID"] =  int.Parse(lvi.Text);
				dr["DelegateCode"] = lvi.SubItems[1].Text;
                dr["DelegateName"] = lvi.SubItems[2].Text;
				dr["Market"] = lvi.SubItems[3].Text;
				dr["Numbers"] = lvi.SubItems[4].Text;
				dr["Sale"] = lvi.SubItems[5].Text;
				dr["Price"] = lvi.SubItems[6].Text;
				m_DTSDS.Tables["Delegate"].Rows.Add(dr);
			}
		}

		/// <summary>
		/// Close goes through TemplateDialog_FormClosing, which refuses to close while ControlBox
		/// is false during a save.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Turns the seven action buttons on or off together. buttonImport is not among them.
		/// </summary>
		private void SetButtonEnable(bool enabled)
		{
			buttonOK.Enabled = enabled;
			buttonCancel.Enabled = enabled;
			buttonAdd.Enabled = enabled;
			buttonEdit.Enabled = enabled;
			buttonDel.Enabled = enabled;
			buttonMulEdit.Enabled = enabled;
			buttonExplort.Enabled = enabled;
		}
		/// <summary>
		/// Checks the name, writes the header for the current mode, and then starts the order save
		/// in the background. The dialog closes only when CallBackMethod later sets DialogResult,
		/// not when this handler returns.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			//需要判断是否输入了模板名
			if(this.textBoxName.Text == string.Empty)
			{
				// Only an exactly empty name is rejected here. A name made only of spaces passes,
				// and the header SQL later stores it trimmed.
				MessageBox.Show(String.NoName,LuaFrameWork.CommonClass.DtsMsgTitle,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
            try
            {
                // The form is disabled and the close box hidden until CallBackMethod re-enables
                // them. The early returns below undo both when the name check fails.
                this.Enabled = false;
                this.ControlBox = false;
                // Import and Update update an existing header row with no name check. New and Edit
                // first check the name against the owner's templates and stop, re-enabling the
                // form, when it clashes.
                switch (m_TemplateAction)
                {
                    // Updates the existing header found by m_inventoryModelID. The orders are sent
                    // afterwards by the background save.
                    case TemplateActionType.Import:
                        //修改InventoryHeaderTable表的相关信息
                        SaveImportTemplate();
                        break;
                    case TemplateActionType.New:
                        // In New mode the header insert must come after the name check and before
                        // the background save, because SaveNewTemplate also creates the model ID
                        // that the order inserts use.
                        if (ModelNameIsUnique(TemplateActionType.New))
                        {
                            SaveNewTemplate("");
                        }
                        else
                        {
                            this.ControlBox = true;
                            this.Enabled = true;
                            return;
                        }
                        break;
                    case TemplateActionType.Update:
                        // Deletes every stored order of the template and then updates the header.
                        // See SaveUpdataTemplate for the details.
                        SaveUpdataTemplate();
                        break;
                    case TemplateActionType.Edit:
                        if (ModelNameIsUnique(TemplateActionType.Edit))
                        {
                            SaveEditTemplate();
                        }
                        else
                        {
                            this.ControlBox = true;
                            this.Enabled = true;
                            return;
                        }
                        break;
                    default:
                        break;
                }
                // The header row is written synchronously above, and only then do the order rows
                // go out on a background call. The order matters for New: SaveNewTemplate assigns
                // m_inventoryModelID, and every order insert is keyed on that ID.
                ProcSaveGlacialListDelegetDataDelegate dg = new ProcSaveGlacialListDelegetDataDelegate(ProcSaveGlacialListDelegetData);
                // CallBackMethod runs on a pool thread when the save finishes. The delegate itself
                // is passed as the state object so that EndInvoke can be called on it there.
                AsyncCallback callBack = new AsyncCallback(CallBackMethod);
                // The background save starts only while the window handle exists. If it is
                // skipped, the form stays disabled and ControlBox stays false, because only
                // CallBackMethod turns them back on.
                if(IsHandleCreated && !IsDisposed)
                dg.BeginInvoke(callBack, dg);


                

            }
            catch (Exception ex)
            {
                // A failure in the header save or the name check lands here. The form is
                // re-enabled and the background save is never started, so no order SQL is sent.
                // Any header statement that already ran is not undone.
                this.ControlBox = true;
                this.Enabled = true;
                LuaFrameWork.SMGui.Common.SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                MessageBox.Show(ex.Message, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }


		}

        /// <summary>
        /// This runs as the completion callback of the delegate's BeginInvoke, after all order SQL
        /// has been sent. EndInvoke comes first so that any exception from the save is caught here.
        /// The form is then updated on the UI thread, and on success setting DialogResult to OK
        /// ends the modal dialog.
        /// </summary>
        private void CallBackMethod(IAsyncResult ar)
        {
            // AsyncState is the delegate passed as the last argument to BeginInvoke in
            // buttonOK_Click.
            ProcSaveGlacialListDelegetDataDelegate dg = (ProcSaveGlacialListDelegetDataDelegate)ar.AsyncState;
            Exception saveError = null;
            try
            {
                dg.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                saveError = ex;
            }
            this.BeginInvoke(new MethodInvoker(delegate
            {
                this.ControlBox = true;
                this.Enabled = true;
                // On failure the error is logged and shown, DialogResult is left unset and the
                // dialog stays open.
                if (saveError != null)
                {
                    LuaFrameWork.SMGui.Common.SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, saveError);
                    MessageBox.Show(saveError.Message, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                // ControlBox is restored above before this line, so the FormClosing check lets the
                // close through. Setting DialogResult on a modal form then ends ShowDialog with
                // OK.
                DialogResult = DialogResult.OK;
            }));
        }


        /// <summary>
        /// Runs on a thread-pool thread through the delegate. The save it calls reads only fields
        /// (m_TemplateAction, m_GlacialListData, m_inventoryModelID), never controls, so it needs
        /// no marshalling to the UI thread.
        /// </summary>
        private void ProcSaveGlacialListDelegetData()
        {
            SaveGlacialListDelegetData();            
        }


        /// <summary>
        /// 保存主界面GlacialList里的OrderID
        /// </summary>
        private void SaveGlacialListDelegetData()
        {
            string sql = string.Empty;
            string strSqlFormat = string.Empty;
            int startNo = 0;

            // One access object is used for inserts and another for deletes. Each UPDATE creates
            // its own object inside its case.
            InventoryOrderTableAccess invOrderTableAccess = new InventoryOrderTableAccess();
            InventoryOrderTableAccess invOrderTableAccessDel = new InventoryOrderTableAccess();
            // Each mode walks m_GlacialListData.Rows and sends one statement per row through
            // ModifyTableSyncDBLib. The last argument is "1" for inserts, "2" for updates and "3"
            // for deletes, the same codes the header saves use.
            switch (m_TemplateAction)
            {
                // New ignores row state and inserts every row still in the table. Rows deleted in
                // New mode were still in Added state, and Delete removes such rows from the table
                // at once, so they never reach this loop.
                case TemplateActionType.New:
                    foreach (DataRow dr in m_GlacialListData.Rows)
                    {
                        strSqlFormat = " Insert into InventoryOrderTable (InventoryModelID,InventoryOrderNo,IssueCode,"+
                            "MarketCode,Quantity,BuySell,Price,AccountCode) VALUES ('{0}',{1},'{2}','{3}',"+
                            "{4},'{5}','{6}','{7}')";
                        // Placeholders {1} and {4} are left unquoted in the format because
                        // SqlNumber quotes the value itself when it is not numeric. For example, a
                        // quantity of "100" goes in as 100 and "abc" goes in as 'abc'.
                        sql = string.Format(strSqlFormat,
                            EscapeSql(m_inventoryModelID), SqlNumber(dr["InventoryOrderNo"].ToString()), EscapeSql(dr["IssueCode"].ToString()),
                            EscapeSql(dr["MarketCode"].ToString()), SqlNumber(dr["Quantity"].ToString()), EscapeSql(dr["BuySell"].ToString()),
                            EscapeSql(dr["Price"].ToString()), EscapeSql(dr["AccountCode"].ToString()));
                        invOrderTableAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "1");
                        startNo++;
                        strSqlFormat = "";
                        sql = "";
                    }
                    break;
                // Edit switches on row state. Rows never touched since Load called AcceptChanges
                // are Unchanged, fall to the default case and send nothing.
                case TemplateActionType.Edit:
                    foreach (DataRow dr in m_GlacialListData.Rows)
                    {
                        DataRowState state = dr.RowState;
                        switch (state)
                        {
                            case DataRowState.Added:
                                strSqlFormat = " Insert into InventoryOrderTable (InventoryModelID,InventoryOrderNo,IssueCode,"+
                                    "MarketCode,Quantity,BuySell,Price,AccountCode) VALUES ('{0}',{1},'{2}','{3}',"+
                                    "{4},'{5}','{6}','{7}')";
                                sql = string.Format(strSqlFormat,
                                    EscapeSql(m_inventoryModelID), SqlNumber(dr["InventoryOrderNo"].ToString()), EscapeSql(dr["IssueCode"].ToString()),
                               EscapeSql(dr["MarketCode"].ToString()), SqlNumber(dr["Quantity"].ToString()), EscapeSql(dr["BuySell"].ToString()),
                               EscapeSql(dr["Price"].ToString()), EscapeSql(dr["AccountCode"].ToString()));
                                invOrderTableAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "1");
                                break;
                            // A Deleted row still sits in Rows until AcceptChanges, which is why
                            // deletions show up in this loop.
                            case DataRowState.Deleted:
                                strSqlFormat
                                    = "  Delete from InventoryOrderTable where InventoryModelID ='{0}' AND InventoryOrderNo={1}";
                                // A Deleted row only exposes its Original version, so reading
                                // InventoryOrderNo without DataRowVersion.Original would throw
                                // here.
                                sql = string.Format(strSqlFormat,
                                    EscapeSql(m_inventoryModelID), SqlNumber(dr["InventoryOrderNo", DataRowVersion.Original].ToString()));
                                invOrderTableAccessDel.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "3");
                                break;
                            case DataRowState.Modified:
                                StringBuilder mySql = new StringBuilder();
                                mySql.Append(" Update InventoryOrderTable set InventoryOrderNo={0},IssueCode='{1}',");
                                mySql.Append(" MarketCode='{2}',Quantity={3},BuySell='{4}',Price='{5}',AccountCode='{6}'");
                                // The WHERE clause matches on the loaded InventoryOrderNo and
                                // IssueCode. A row whose order number or code was changed is
                                // therefore looked up by its loaded values, not its new ones.
                                mySql.Append(" where InventoryModelID ='{7}' AND InventoryOrderNo={8} AND IssueCode='{9}' ");
                                sql = string.Format(mySql.ToString(),
                                SqlNumber(dr["InventoryOrderNo"].ToString()), EscapeSql(dr["IssueCode"].ToString()),
                               EscapeSql(dr["MarketCode"].ToString()), SqlNumber(dr["Quantity"].ToString()), EscapeSql(dr["BuySell"].ToString()),
                               EscapeSql(dr["Price"].ToString()), EscapeSql(dr["AccountCode"].ToString()),
                               EscapeSql(m_inventoryModelID), SqlNumber(dr["InventoryOrderNo", DataRowVersion.Original].ToString()),
                               EscapeSql(dr["IssueCode", DataRowVersion.Original].ToString()));
                                InventoryOrderTableAccess invOrderTableAccess1 = new InventoryOrderTableAccess();
                                invOrderTableAccess1.ModifyTableSyncDBLib(CallBackClass.ClientSession , sql, "2");
                                break;
                            default:
                                break;
                        }
                        startNo++;
                        strSqlFormat = "";
                        sql = "";
                    }
                    break;
                // Import and Update use the same three row-state cases as Edit. The rows added by
                // InitImportData are in Added state, so in these modes they become INSERTs.
                case TemplateActionType.Import:
                    foreach (DataRow dr in m_GlacialListData.Rows)
                    {
                        DataRowState state = dr.RowState;
                        switch (state)
                        {
                            case DataRowState.Added:
                                strSqlFormat = " Insert into InventoryOrderTable (InventoryModelID,InventoryOrderNo,IssueCode,"+
                                    "MarketCode,Quantity,BuySell,Price,AccountCode)"+
                                    " VALUES ('{0}',{1},'{2}','{3}',"+
                                    "{4},'{5}','{6}','{7}')";
                                sql = string.Format(strSqlFormat,
                                    EscapeSql(m_inventoryModelID), SqlNumber(dr["InventoryOrderNo"].ToString()), EscapeSql(dr["IssueCode"].ToString()),
                               EscapeSql(dr["MarketCode"].ToString()), SqlNumber(dr["Quantity"].ToString()), EscapeSql(dr["BuySell"].ToString()),
                               EscapeSql(dr["Price"].ToString()), EscapeSql(dr["AccountCode"].ToString()));
                                invOrderTableAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "1");
                                break;
                            case DataRowState.Deleted:
                                strSqlFormat
                                    = "  Delete from InventoryOrderTable where InventoryModelID ='{0}' AND InventoryOrderNo={1}";
                                sql = string.Format(strSqlFormat,
                                    EscapeSql(m_inventoryModelID), SqlNumber(dr["InventoryOrderNo", DataRowVersion.Original].ToString()));
                                invOrderTableAccessDel.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "3");
                                break;
                            case DataRowState.Modified:
                                StringBuilder mySql = new StringBuilder();
                                mySql.Append(" Update InventoryOrderTable set InventoryOrderNo={0},IssueCode='{1}',");
                                mySql.Append(" MarketCode='{2}',Quantity={3},BuySell='{4}',Price='{5}',AccountCode='{6}'");
                                mySql.Append(" where InventoryModelID ='{7}' AND InventoryOrderNo={8} AND IssueCode='{1}' ");
                                sql = string.Format(mySql.ToString(),
                                SqlNumber(dr["InventoryOrderNo"].ToString()), EscapeSql(dr["IssueCode"].ToString()),
                               EscapeSql(dr["MarketCode"].ToString()), SqlNumber(dr["Quantity"].ToString()), EscapeSql(dr["BuySell"].ToString()),
                               EscapeSql(dr["Price"].ToString()), EscapeSql(dr["AccountCode"].ToString()),
                               EscapeSql(m_inventoryModelID), SqlNumber(dr["InventoryOrderNo"].ToString()));
                                InventoryOrderTableAccess invOrderTableAccess2 = new InventoryOrderTableAccess();
                                invOrderTableAccess2.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "2");
                                break;
                            default:
                                break;
                        }
                        startNo++;
                        strSqlFormat = "";
                        sql = "";
                    }
                    break;
                // This runs after SaveUpdataTemplate has already deleted every stored order of the
                // model, because buttonOK_Click finishes the header step before it starts this
                // save. The inserts here therefore refill the template.
                case TemplateActionType.Update:
                    foreach (DataRow dr in m_GlacialListData.Rows)
                    {
                        DataRowState state = dr.RowState;
                        switch (state)
                        {
                            case DataRowState.Added:
                                strSqlFormat = " Insert into InventoryOrderTable (InventoryModelID,InventoryOrderNo,IssueCode,"+
                                    "MarketCode,Quantity,BuySell,Price,AccountCode)"+
                                    " VALUES ('{0}',{1},'{2}','{3}',"+
                                    "{4},'{5}','{6}','{7}')";
                                sql = string.Format(strSqlFormat,
                                    EscapeSql(m_inventoryModelID), SqlNumber(dr["InventoryOrderNo"].ToString()), EscapeSql(dr["IssueCode"].ToString()),
                               EscapeSql(dr["MarketCode"].ToString()), SqlNumber(dr["Quantity"].ToString()), EscapeSql(dr["BuySell"].ToString()),
                               EscapeSql(dr["Price"].ToString()), EscapeSql(dr["AccountCode"].ToString()));
                                invOrderTableAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "1");
                                break;
                            case DataRowState.Deleted:
                                strSqlFormat
                                    = "  Delete from InventoryOrderTable where InventoryModelID ='{0}' AND InventoryOrderNo={1}";
                                sql = string.Format(strSqlFormat,
                                    EscapeSql(m_inventoryModelID), SqlNumber(dr["InventoryOrderNo", DataRowVersion.Original].ToString()));
                                invOrderTableAccessDel.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "3");
                                break;
                            case DataRowState.Modified:
                                StringBuilder mySql = new StringBuilder();
                                mySql.Append(" Update InventoryOrderTable set InventoryOrderNo={0},IssueCode='{1}',");
                                mySql.Append(" MarketCode='{2}',Quantity={3},BuySell='{4}',Price='{5}',AccountCode='{6}'");
                                mySql.Append(" where InventoryModelID ='{7}' AND InventoryOrderNo={8} AND IssueCode='{1}' ");
                                sql = string.Format(mySql.ToString(),
                                SqlNumber(dr["InventoryOrderNo"].ToString()), EscapeSql(dr["IssueCode"].ToString()),
                               EscapeSql(dr["MarketCode"].ToString()), SqlNumber(dr["Quantity"].ToString()), EscapeSql(dr["BuySell"].ToString()),
                               EscapeSql(dr["Price"].ToString()), EscapeSql(dr["AccountCode"].ToString()),
                               EscapeSql(m_inventoryModelID), SqlNumber(dr["InventoryOrderNo"].ToString()));
                                InventoryOrderTableAccess invOrderTableAccess3 = new InventoryOrderTableAccess();
                                invOrderTableAccess3.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "2");
                                break;
                            default:
                                break;
                        }
                        startNo++;
                        strSqlFormat = "";
                        sql = "";
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 检查模板名是否已存在
        /// </summary>
        private bool ModelNameIsUnique(TemplateActionType templateAction)
        {
            // Returns false after showing a warning when another template of the current owner
            // already uses the typed name. Otherwise it returns true.
            InventoryHeaderTableAccess inventoryHeaderTableAccess = new InventoryHeaderTableAccess();
            // The query returns only the current owner's templates, so a name only has to be
            // unique per owner.
            inventoryHeaderTableAccess.GetCurrentOwnerTemplateSQL(CallBackClass.OwnerID);//获取当前用户的库存模版
            // Runs while buttonOK_Click has the form disabled. When this returns false, the caller
            // re-enables the form and nothing is saved.
            DataTable templateNameTable =
                inventoryHeaderTableAccess.QueryTableSyncDBData(CallBackClass.ClientSession,
                                            inventoryHeaderTableAccess.GetCurrentOwnerTemplateSQL(CallBackClass.OwnerID));
            // Any action other than New or Edit leaves this null, and the method then returns
            // true.
            DataRow[] newTemplateNameRow = null;
            switch (templateAction)
            {
                case TemplateActionType.New:
                    // For New, any existing template of this owner with the same name counts as a
                    // clash.
                    newTemplateNameRow = templateNameTable.Select("ModelCode = '" + EscapeSql(this.textBoxName.Text) + "'");
                    break;
                case TemplateActionType.Edit:
                    // For Edit, the template being edited is left out of the check, so saving
                    // under its own name is allowed.
                    newTemplateNameRow
                            = templateNameTable.Select(
                                "InventoryModelID <> '" + EscapeSql(m_inventoryModelID) + "' and ModelCode = '" +
                                EscapeSql(this.textBoxName.Text) + "'");
                    break;
                default:
                    break;
            }
            if (newTemplateNameRow != null && newTemplateNameRow.Length > 0)
            {
                MessageBox.Show("模板名称已存在，输入其它模板名称", CommonClass.DtsMsgTitle, MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 新增委托
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            // DelegateDialog is opened in New mode. Only when it returns OK does its
            // DrDelegateInfo row supply the values, so cancelling adds nothing to the list or the
            // table.
            DelegateDialog delegateDlg = new DelegateDialog(ActionType.New);
            if (delegateDlg.ShowDialog() == DialogResult.OK)
            {
                GLItem subItemNew = new GLItem();
                // GetDelegateID is called twice before the item is added, so both calls return the
                // same number.
                subItemNew.SubItems[0].Text = GetDelegateID();
                subItemNew.Tag = GetDelegateID();
                subItemNew.SubItems[1].Text = delegateDlg.DrDelegateInfo["IssueCode"].ToString();
                subItemNew.SubItems[2].Text = delegateDlg.DrDelegateInfo["Name"].ToString();
                subItemNew.SubItems[3].Text = delegateDlg.DrDelegateInfo["MarketName"].ToString();
                // The market name is shown in the cell and the market code is kept in the Tag.
                // GetUIData later reads the code back from this Tag when the order is edited.
                subItemNew.SubItems[3].Tag = delegateDlg.DrDelegateInfo["MarketCode"].ToString();
                // The type is derived from the issue code's product code through GetDelegateType,
                // not taken from DelegateDialog.
                subItemNew.SubItems[4].Text = GetDelegateType(delegateDlg.DrDelegateInfo["IssueCode"].ToString());
                subItemNew.SubItems[5].Text = delegateDlg.DrDelegateInfo["Quantity"].ToString();
                // Buy/sell is stored as a code, where "1" is 卖 and "3" is 买. Any other value shows
                // as blank.
                if (delegateDlg.DrDelegateInfo["BuySell"].ToString().Trim() == "1")
                {
                    subItemNew.SubItems[6].Text = "卖";
                }
                else if (delegateDlg.DrDelegateInfo["BuySell"].ToString().Trim() == "3")
                {
                    subItemNew.SubItems[6].Text = "买";
                }
                else
                {
                    subItemNew.SubItems[6].Text = "";
                }
                subItemNew.SubItems[7].Text = delegateDlg.DrDelegateInfo["Price"].ToString();
                subItemNew.SubItems[8].Text = delegateDlg.DrDelegateInfo["AccountCode"].ToString();
                // Every item this dialog creates, loads or edits is drawn with yellow text.
                subItemNew.ForeColor = System.Drawing.Color.Yellow;
                glacialListDeleget.Items.Add(subItemNew);
                glacialListDeleget.Refresh();
                // This row mirrors the list item, and the two are paired only by InventoryOrderNo.
                // Edit and delete later find the row through that number.
                DataRow drNew = m_GlacialListData.NewRow();
                // In New mode the ID is still empty here, so the column stays null. The save
                // statements take the model ID from m_inventoryModelID, not from this column.
                if (m_inventoryModelID != string.Empty)
                {
                    drNew["InventoryModelID"] = m_inventoryModelID;
                }
                // The column is typed int, so the numeric text from GetDelegateID converts on
                // assignment.
                drNew["InventoryOrderNo"] = subItemNew.SubItems[0].Text;
                drNew["IssueCode"] = delegateDlg.DrDelegateInfo["IssueCode"];
                drNew["BuySell"] = delegateDlg.DrDelegateInfo["BuySell"];
                drNew["Price"] = delegateDlg.DrDelegateInfo["Price"];
                drNew["Quantity"] = delegateDlg.DrDelegateInfo["Quantity"];
                drNew["MarketCode"] = delegateDlg.DrDelegateInfo["MarketCode"];
                drNew["AccountCode"] = delegateDlg.DrDelegateInfo["AccountCode"];
                // Rows.Add puts the row in Added state, which the save turns into an INSERT in
                // every mode.
                m_GlacialListData.Rows.Add(drNew);
            }
        }

        /// <summary>
        /// 编辑委托
        /// </summary>
        /// <param name="sender"></param>
        private void buttonEdit_Click(object sender, System.EventArgs e)
        {
            // Without a selection the user is warned and nothing changes. Both edit paths below
            // act on SelectedItems[0] only.
            if (glacialListDeleget.SelectedItems.Count == 0)
            {
                MessageBox.Show(String.NoSelectDelegate, CommonClass.DtsMsgTitle, MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return;
            }
            // Editing a template that has a stored model ID passes that ID and the order number to
            // DelegateDialog. New mode passes neither.
            if (m_TemplateAction == TemplateActionType.Update || m_TemplateAction == TemplateActionType.Edit || m_TemplateAction == TemplateActionType.Import)
            {
                UpdateTemplateAndEditDelegate();
            }
            // The action is fixed for the dialog's life, so at most one of these two branches
            // runs.
            if (m_TemplateAction == TemplateActionType.New)
            {
                NewTemplateAndEditDelegate();
            }
        }

        /// <summary>
        /// 获取界面数据
        /// </summary>
        /// <returns></returns>
        private DataRow GetUIData()
        {
            // Only the first selected item is read, even when several are selected.
            GLItem item = (GLItem)glacialListDeleget.SelectedItems[0];
            // A standalone row whose columns cover the values read back from DrDelegateInfo after
            // the edit dialog closes. It is created with NewRow and never added, so it stays
            // Detached and the throwaway table stays empty.
            DataTable dt = new DataTable("InventoryOrderTable");
            dt.Columns.Add("IssueCode", typeof(string));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("MarketName", typeof(string));
            dt.Columns.Add("MarketCode", typeof(string));
            dt.Columns.Add("Quantity", typeof(int));
            dt.Columns.Add("BuySell", typeof(string));
            dt.Columns.Add("Price", typeof(string));
            dt.Columns.Add("AccountCode", typeof(string));
            dt.Columns.Add("Type", typeof(string));
            DataRow dr = dt.NewRow();
            dr["IssueCode"] = item.SubItems[1].Text;
            dr["Name"] = item.SubItems[2].Text;
            dr["MarketName"] = item.SubItems[3].Text;
            // The market code is taken from the market cell's Tag, not its text, since the text
            // holds the short market name.
            dr["MarketCode"] = item.SubItems[3].Tag;
            // Quantity is an int column, so non-numeric list text throws on assignment.
            dr["Quantity"] = item.SubItems[5].Text;
            // The default is an empty string, used when the row shows neither buy nor sell. The
            // numeric codes 1 and 3 go into a string column.
            dr["BuySell"] = "";
            if (item.SubItems[6].Text == "卖")
            {
                dr["BuySell"] = 1;
            }
            else if (item.SubItems[6].Text == "买")
            {
                dr["BuySell"] = 3;
            }
            dr["Price"] = item.SubItems[7].Text;
            dr["AccountCode"] = item.SubItems[8].Text;
            dr["Type"] = item.SubItems[4].Text;

            return dr;
        }

        /// <summary>
        /// 编辑委托
        /// </summary>
        private void NewTemplateAndEditDelegate()
        {
            // Fills the edit dialog from the selected item. On OK the item is overwritten first
            // and then its backing row, which is found by order number alone because New mode has
            // no model ID yet.
            DelegateDialog delegateDlg = new DelegateDialog(ActionType.Edit);
            delegateDlg.DrDelegateInfo = GetUIData();//获取界面数据  
            // Captured before ShowDialog so that the same item is updated after the dialog closes.
            GLItem subItem = (GLItem)glacialListDeleget.SelectedItems[0];

            if (delegateDlg.ShowDialog() == DialogResult.OK)
            {
                subItem.SubItems[1].Text = delegateDlg.DrDelegateInfo["IssueCode"].ToString();
                subItem.SubItems[2].Text = delegateDlg.DrDelegateInfo["Name"].ToString();
                subItem.SubItems[3].Text = delegateDlg.DrDelegateInfo["MarketName"].ToString();
                subItem.SubItems[3].Tag = delegateDlg.DrDelegateInfo["MarketCode"].ToString();
                subItem.SubItems[4].Text = GetDelegateType(delegateDlg.DrDelegateInfo["IssueCode"].ToString());
                subItem.SubItems[5].Text = delegateDlg.DrDelegateInfo["Quantity"].ToString();
                if (delegateDlg.DrDelegateInfo["BuySell"].ToString().Trim() == "1")
                {
                    subItem.SubItems[6].Text = "卖";
                }
                else if (delegateDlg.DrDelegateInfo["BuySell"].ToString().Trim() == "3")
                {
                    subItem.SubItems[6].Text = "买";
                }
                else
                {
                    subItem.SubItems[6].Text = "";
                }
                subItem.SubItems[7].Text = delegateDlg.DrDelegateInfo["Price"].ToString();
                subItem.SubItems[8].Text = delegateDlg.DrDelegateInfo["AccountCode"].ToString();
                subItem.ForeColor = System.Drawing.Color.Yellow;
                // The list item is already updated at this point, so this early return, like the
                // no-match return below, leaves only the display changed.
                if (m_GlacialListData == null)
                {
                    return;
                }

                // New mode has no model ID yet, so the row is found by order number alone. If no
                // row is found, only the list item changes.
                DataRow[] drs = m_GlacialListData.Select(string.Format("InventoryOrderNo={0}", ((GLItem)glacialListDeleget.SelectedItems[0]).Text));
                if (drs.Length == 0)
                {
                    return;
                }
                if (m_inventoryModelID != string.Empty)
                {
                    drs[0]["InventoryModelID"] = m_inventoryModelID;
                }
                // The order number is written back unchanged from the item's first cell, so
                // editing never renumbers an order.
                drs[0]["InventoryOrderNo"] = subItem.SubItems[0].Text;
                // Rows added in this session stay in Added state after these assignments, so the
                // save still inserts them, now with the edited values.
                drs[0]["IssueCode"] = delegateDlg.DrDelegateInfo["IssueCode"];
                drs[0]["BuySell"] = delegateDlg.DrDelegateInfo["BuySell"];
                drs[0]["Price"] = delegateDlg.DrDelegateInfo["Price"];
                drs[0]["Quantity"] = delegateDlg.DrDelegateInfo["Quantity"];
                drs[0]["MarketCode"] = delegateDlg.DrDelegateInfo["MarketCode"];
                drs[0]["AccountCode"] = delegateDlg.DrDelegateInfo["AccountCode"];
                glacialListDeleget.Refresh();
            }
        }

        /// <summary>
        /// 编辑委托
        /// </summary>
        private void UpdateTemplateAndEditDelegate()
        {
            DelegateDialog delegateDlg = new DelegateDialog(ActionType.Edit);
            delegateDlg.DrDelegateInfo = GetUIData();//获取界面数据  
            // Captured before ShowDialog so that the same item is updated after the dialog closes.
            GLItem subItem = (GLItem)glacialListDeleget.SelectedItems[0];
            delegateDlg.InventoryModelID = m_inventoryModelID;
            delegateDlg.InventoryOrderID = subItem.Text;
            if (delegateDlg.ShowDialog() == DialogResult.OK)
            {
                subItem.SubItems[1].Text = delegateDlg.DrDelegateInfo["IssueCode"].ToString();
                subItem.SubItems[2].Text = delegateDlg.DrDelegateInfo["Name"].ToString();
                subItem.SubItems[3].Text = delegateDlg.DrDelegateInfo["MarketName"].ToString().Trim();
                subItem.SubItems[3].Tag = delegateDlg.DrDelegateInfo["MarketCode"].ToString();
                subItem.SubItems[4].Text = GetDelegateType(delegateDlg.DrDelegateInfo["IssueCode"].ToString());
                subItem.SubItems[5].Text = delegateDlg.DrDelegateInfo["Quantity"].ToString();
                if (delegateDlg.DrDelegateInfo["BuySell"].ToString().Trim() == "1")
                {
                    subItem.SubItems[6].Text = "卖";
                }
                else if (delegateDlg.DrDelegateInfo["BuySell"].ToString().Trim() == "3")
                {
                    subItem.SubItems[6].Text = "买";
                }
                else
                {
                    subItem.SubItems[6].Text = "";
                }
                subItem.SubItems[7].Text = delegateDlg.DrDelegateInfo["Price"].ToString();
                subItem.SubItems[8].Text = delegateDlg.DrDelegateInfo["AccountCode"].ToString();
                subItem.ForeColor = System.Drawing.Color.Yellow;
                glacialListDeleget.Refresh();
                if (m_GlacialListData == null)
                {
                    return;
                }

                // The model ID in this filter comes from the list's Tag, which TemplateDialog_Load
                // sets for Import, Update and Edit. When Tag is null, ToString throws here.
                DataRow[] drs = m_GlacialListData.Select(string.Format("InventoryModelID ='{0}' AND InventoryOrderNo={1}", ((GlacialList)glacialListDeleget).Tag.ToString(), ((GLItem)glacialListDeleget.SelectedItems[0]).Text));
                if (drs.Length == 0)
                {
                    return;
                }
                if (m_inventoryModelID != string.Empty)
                {
                    drs[0]["InventoryModelID"] = m_inventoryModelID;
                }
                drs[0]["InventoryOrderNo"] = subItem.SubItems[0].Text;
                drs[0]["IssueCode"] = delegateDlg.DrDelegateInfo["IssueCode"];
                drs[0]["BuySell"] = delegateDlg.DrDelegateInfo["BuySell"];
                drs[0]["Price"] = delegateDlg.DrDelegateInfo["Price"];
                drs[0]["Quantity"] = delegateDlg.DrDelegateInfo["Quantity"];
                drs[0]["MarketCode"] = delegateDlg.DrDelegateInfo["MarketCode"];
                drs[0]["AccountCode"] = delegateDlg.DrDelegateInfo["AccountCode"];
            }
        }

        /// <summary>
        /// 删除委托
        /// </summary>
        /// <param name="sender"></param>
        private void buttonDel_Click(object sender, System.EventArgs e)
        {
            if (glacialListDeleget.SelectedItems.Count == 0)
            {
                MessageBox.Show(String.NoSelectDelegate, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // After confirmation the backing rows are marked first and the list is rebuilt
            // afterwards. This order matters because the row lookups read the selected items'
            // order numbers, which Items.Clear drops.
            if (MessageBox.Show(String.DeleteDelegate, CommonClass.DtsMsgTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                InventoryOrderTableAccess invOrderTabAccess = new InventoryOrderTableAccess();

                DataRow[] drs = null;
                if (m_TemplateAction == TemplateActionType.Edit || m_TemplateAction == TemplateActionType.Import || m_TemplateAction == TemplateActionType.Update)
                {
                    if (m_GlacialListData == null)
                    {
                        return;
                    }

                    for (int i = 0; i < glacialListDeleget.SelectedItems.Count; i++)
                    {
                        // Rows are matched by model ID from Tag plus order number. Each match is
                        // marked Deleted rather than removed, so the save loop can still issue a
                        // DELETE for it.
                        drs = m_GlacialListData.Select(string.Format("InventoryModelID ='{0}' AND InventoryOrderNo={1}", ((GlacialList)glacialListDeleget).Tag.ToString(), ((GLItem)glacialListDeleget.SelectedItems[i]).Text));
                        if (drs.Length > 0)
                        {
                            // Delete marks a row loaded from the database as Deleted so that the
                            // save can send a DELETE. A row added in this session is removed
                            // outright instead, and no SQL is sent for it.
                            drs[0].Delete();
                        }
                    }

                    // The list is rebuilt from the unselected items. The array is sized as total
                    // minus selected. For example, 10 items with 3 selected gives an array of 7.
                    GLItem[] lvitem = new GLItem[glacialListDeleget.Items.Count - glacialListDeleget.SelectedItems.Count];
                    int ii = 0;
                    for (int i = 0; i < glacialListDeleget.Items.Count; i++)
                    {
                        if (glacialListDeleget.Items[i].Selected == false)
                        {
                            GLItem lviTemp = new GLItem();
                            GLItem lvi = glacialListDeleget.Items[i];
                            lviTemp = lvi;
                            lvitem[ii] = lviTemp;

                            ii++;
                        }
                    }
                    // Clearing and re-adding the items keeps their original numbers. The remaining
                    // numbers are not renumbered after a deletion.
                    glacialListDeleget.Items.Clear();
                    if (lvitem.Length > 0)
                    {
                        glacialListDeleget.Items.AddRange(lvitem);
                    }
                    glacialListDeleget.Refresh();
                    // The return keeps the New-mode path below from running a second time on a
                    // list that has already been rebuilt.
                    return;
                }
                if (m_GlacialListData == null)
                {
                    return;
                }

                for (int i = 0; i < glacialListDeleget.SelectedItems.Count; i++)
                {
                    // New mode has no stored model ID, so the row is matched by order number
                    // alone.
                    drs = m_GlacialListData.Select(string.Format("InventoryOrderNo={0}", ((GLItem)glacialListDeleget.SelectedItems[i]).Text));
                    if (drs.Length > 0)
                    {
                        // In New mode every row is still in Added state, so Delete removes it from
                        // the table at once.
                        drs[0].Delete();
                    }
                }

                // The same rebuild as above, for New mode. The array holds exactly the unselected
                // items, so for 4 items with 1 selected it holds 3.
                GLItem[] lvitem2 = new GLItem[glacialListDeleget.Items.Count - glacialListDeleget.SelectedItems.Count];
                int cc = 0;
                for (int i = 0; i < glacialListDeleget.Items.Count; i++)
                {
                    if (glacialListDeleget.Items[i].Selected == false)
                    {
                        GLItem lviTemp = new GLItem();
                        GLItem lvi = glacialListDeleget.Items[i];
                        lviTemp = lvi;
                        lvitem2[cc] = lviTemp;

                        cc++;
                    }
                }
                glacialListDeleget.Items.Clear();
                if (lvitem2.Length > 0)
                {
                    glacialListDeleget.Items.AddRange(lvitem2);
                }
                glacialListDeleget.Refresh();
            }
        }

        /// <summary>
        /// 多单编辑
        /// </summary>
        /// <param name="sender"></param>
        private void buttonMulEdit_Click(object sender, System.EventArgs e)
        {
            if (glacialListDeleget.SelectedItems.Count == 0)
            {
                MessageBox.Show(String.NoSelectDelegate, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The dialog receives the issue codes of all selected items from getSelIsCos. Its
            // combo boxes come back with either a value or the full-width asterisk.
            EditMulNumberDialog mulDlg = new EditMulNumberDialog(this.getSelIsCos());
            if (mulDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            DataRow[] drs = null;
            foreach (GLItem lvi in glacialListDeleget.SelectedItems)
            {
                // The order number is quoted in this filter, unlike the unquoted number used by
                // the other lookups. If no row matches, only the list item is changed.
                drs = m_GlacialListData.Select(string.Format("InventoryOrderNo='{0}' and IssueCode='{1}'", lvi.SubItems[0].Text, lvi.SubItems[1].Text));
                double qty = 0;
                // Quantity is applied only when the entered text parses as a number. Otherwise the
                // existing quantities are kept.
                if (Double.TryParse(mulDlg.quantityCombobox.Text, out qty))
                {
                    lvi.SubItems[5].Text = mulDlg.quantityCombobox.Text;

                    if (drs.Length > 0)
                    {
                        drs[0]["Quantity"] = mulDlg.quantityCombobox.Text;
                    }
                }

                string BuySell = mulDlg.buySellCombobox.Text;
                // The full-width asterisk means "leave unchanged", so only a real choice
                // overwrites buy/sell. The same rule applies to the account code below.
                if (!"＊".Equals(BuySell))
                {
                    // The chosen display text, 买 or 卖, goes to the list. The backing row stores
                    // the codes 3 and 1 instead.
                    lvi.SubItems[6].Text = BuySell;
                    if (drs.Length > 0)
                    {
                        if (BuySell == "买")
                        {
                            drs[0]["BuySell"] = 3;
                        }
                        else if (BuySell == "卖")
                        {
                            drs[0]["BuySell"] = 1;
                        }
                    }
                }

                qty = 0;
                if (Double.TryParse(mulDlg.priceCombobox.Text, out qty))
                {
                    // The price exponent is used as its absolute value to set the number of
                    // decimals. An exponent of -2 gives "F2", so 3.14159 is shown as "3.14".
                    int prdegit = Math.Abs(GetRoundDegit(lvi.SubItems[1].Text));
                    string strFormat = "F" + prdegit;
                    lvi.SubItems[7].Text = double.Parse(mulDlg.priceCombobox.Text.Trim()).ToString(strFormat);
                    if (drs.Length > 0)
                    {
                        drs[0]["Price"] = double.Parse(mulDlg.priceCombobox.Text.Trim()).ToString(strFormat);
                    }
                }

                string AccountCode = mulDlg.accountCombobox.Text;
                if (!"＊".Equals(AccountCode))
                {
                    lvi.SubItems[8].Text = AccountCode;
                    if (drs.Length > 0)
                    {
                        drs[0]["AccountCode"] = AccountCode;
                    }
                }
            }
            // Only in Edit mode are bulk changes written to the database straight away. In other
            // modes they live only in the list and the row state until OK.
            if (m_TemplateAction == TemplateActionType.Edit)
            {
                // These UPDATEs run at once on the UI thread and take their values from the list
                // texts, which the loop above has already changed. The backing rows changed above
                // are also Modified now, so a later OK sends an UPDATE for the same orders.
                foreach (GLItem lvi in glacialListDeleget.SelectedItems)
                {

                    InventoryHeaderTableAccess tdTemdelDA = new InventoryHeaderTableAccess();
                    // The display text is mapped back to its stored code: 买 becomes "3" and 卖
                    // becomes "1". Any other text becomes an empty string.
                    string sqlBedelID = lvi.SubItems[6].Text;
                    if (lvi.SubItems[6].Text == "买")
                    {
                        sqlBedelID = "3";
                    }
                    else if (lvi.SubItems[6].Text == "卖")
                    {
                        sqlBedelID = "1";
                    }
                    else
                    {
                        sqlBedelID = "";
                    }

                    string strSqlFormat = "update InventoryOrderTable" + 
                        " Set Quantity={0},BuySell='{1}',AccountCode ='{2}', Price = '{3}' where InventoryModelID='{4}' and " + 
                        " InventoryOrderNo= {5} ";
                   
                    // Placeholder {1} is filled without EscapeSql, since at this point it can only
                    // be "3", "1" or an empty string.
                    string sql = string.Format(strSqlFormat,
                        SqlNumber(lvi.SubItems[5].Text),
                        sqlBedelID
                        , EscapeSql(lvi.SubItems[8].Text),
                        EscapeSql(lvi.SubItems[7].Text),
                        EscapeSql(m_inventoryModelID),
                        SqlNumber(lvi.Text)
                        );
                    tdTemdelDA.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "2");
                }
            }
        }

        /// <summary>
        /// 获取多件修改选中的代码
        /// </summary>
        /// <returns></returns>
        private ArrayList getSelIsCos()
        {
            // One entry per selected item, in the order SelectedItems yields them. Duplicate codes
            // are kept.
            ArrayList ar = new ArrayList();
            foreach (GLItem lvi in glacialListDeleget.SelectedItems)
            {
                ar.Add(lvi.SubItems[1].Text);
            }
            return ar;
        }

        //主要是为了获取当前代码的报价精度
        private int GetRoundDegit(string issueCode)
        {
            // Finds the issue, then the product-master row matching its product code, prior market
            // and underlying asset, and returns that row's PriceExponent.
            DataTable DtIssueCode = GetDataTable.DtIssueCode;
            DataRow[] drIssueCode = DtIssueCode.Select("IssueCode='" + issueCode + "'");
            int prdegit = 0;
            if (drIssueCode.Length > 0)
            {
                string filter = string.Format("ProductCode='{0}' AND MarketCode='{1}' AND UnderlyingAssetCode='{2}'",
                    drIssueCode[0]["ProductCode"].ToString(),
                    drIssueCode[0]["PriorMarket"].ToString(),
                    drIssueCode[0]["UnderlyingAssetCode"].ToString()
                    );
                DataRow[] dr = DataAccess.Data.GetDataTable.DtProductMaster.Select(filter);
                if (dr.Length > 0)
                {
                    if (Int32.TryParse(dr[0]["PriceExponent"].ToString(), out prdegit))
                        return prdegit;
                }
            }
            // Any missing row or non-integer exponent gives 0. With 0, buttonMulEdit_Click formats
            // prices with "F0", so an entered 3.6 shows as "4".
            return prdegit;
        }

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TemplateDialog_Load(object sender, System.EventArgs e)
        {
            log.Info("form load");
            // The index list comes from the shared cached table. IndexShortLocalName is what the
            // user sees, and IndexCode becomes SelectedValue, which the header saves store.
            DataTable dtIndex = GetDataTable.DtIndexHeadData;             
            comboBoxIndex.DataSource = dtIndex;
            comboBoxIndex.DisplayMember = "IndexShortLocalName";
            comboBoxIndex.ValueMember = "IndexCode";
            // Binding a DataSource selects the first entry. Resetting the index to -1 leaves the
            // template with no index until one is chosen or loaded.
            comboBoxIndex.SelectedIndex = -1;
            // Each mode prepares m_GlacialListData differently. New and Update define columns on
            // the empty table, Edit replaces it with the stored orders, and Import replaces it and
            // then appends the import rows.
            switch (m_TemplateAction)
            {
                case TemplateActionType.New:
                    // InventoryOrderNo and Quantity are typed int, so any text assigned to them
                    // later must be numeric or the assignment throws.
                    m_GlacialListData.Columns.Add("InventoryModelID", typeof(string));
                    m_GlacialListData.Columns.Add("InventoryOrderNo", typeof(int));
                    m_GlacialListData.Columns.Add("IssueCode", typeof(string));
                    m_GlacialListData.Columns.Add("Name", typeof(string));
                    m_GlacialListData.Columns.Add("MarketName", typeof(string));
                    m_GlacialListData.Columns.Add("MarketCode", typeof(string));
                    m_GlacialListData.Columns.Add("Quantity", typeof(int));
                    m_GlacialListData.Columns.Add("BuySell", typeof(string));
                    m_GlacialListData.Columns.Add("Price", typeof(string));
                    m_GlacialListData.Columns.Add("AccountCode", typeof(string));
                    m_GlacialListData.Columns.Add("Type", typeof(string));
                    this.Text = "新建";
                    break;
                // Import first shows the template's stored orders, then appends the import rows
                // after them, and then fills the header fields. InitImportData needs the table
                // already replaced by BindHistoryData and numbers its items after the loaded ones.
                case TemplateActionType.Import:
                    this.Text = "新建";
                    glacialListDeleget.Tag = m_inventoryModelID;
                    BindHistoryData(m_inventoryModelID);
                    InitImportData();
                    BindText();
                    break;
                case TemplateActionType.Update:
                    m_GlacialListData.Columns.Add("InventoryModelID", typeof(string));
                    m_GlacialListData.Columns.Add("InventoryOrderNo", typeof(int));
                    m_GlacialListData.Columns.Add("IssueCode", typeof(string));
                    m_GlacialListData.Columns.Add("Name", typeof(string));
                    m_GlacialListData.Columns.Add("MarketName", typeof(string));
                    m_GlacialListData.Columns.Add("MarketCode", typeof(string));
                    m_GlacialListData.Columns.Add("Quantity", typeof(int));
                    m_GlacialListData.Columns.Add("BuySell", typeof(string));
                    m_GlacialListData.Columns.Add("Price", typeof(string));
                    m_GlacialListData.Columns.Add("AccountCode", typeof(string));
                    m_GlacialListData.Columns.Add("Type", typeof(string));

                    // Update does not load the stored orders. The list starts with only the import
                    // rows, which matches the delete-all that SaveUpdataTemplate runs on OK.
                    glacialListDeleget.Tag = m_inventoryModelID;
                    InitImportData();
                    BindText();
                    this.Text = "编辑";
                    break;
                case TemplateActionType.Edit:
                    InitEditData();
                    // All rows loaded for Edit are marked Unchanged here. At OK, only rows later
                    // added, modified or deleted in the list produce SQL. Rows the user never
                    // touched are not written again.
                    m_GlacialListData.AcceptChanges();
                    this.Text = "编辑";
                    break;
            }
        }
        #region 新建保存模板
        private void SaveImportTemplate()
        {            
            // Updates the header row found by m_inventoryModelID from the four form fields. Import
            // calls it directly and Update calls it through SaveUpdataTemplate.
            InventoryHeaderTableAccess inventoryHeaderTableAccess = new InventoryHeaderTableAccess();
            string strSqlFormat = " update InventoryHeaderTable set ModelCode = '{0}' ,ModelType='{1}',BaseIndexCode = '{2}',"+
                "ModelDescription='{3}' where InventoryModelID = '{4}'";
            // Convert.ToString turns a null SelectedValue into an empty string, so a template with
            // no index stores an empty BaseIndexCode.
            string sql = string.Format(strSqlFormat,EscapeSql(textBoxName.Text.Trim()), EscapeSql(textBoxType.Text.Trim())
                           ,EscapeSql(Convert.ToString(comboBoxIndex.SelectedValue)), EscapeSql(textBoxDescriptin.Text.Trim()), 
                                                        EscapeSql(m_inventoryModelID));
            inventoryHeaderTableAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "2");

        }
        /// <summary>
        /// 保存新建的模板
        /// </summary>
        private void SaveNewTemplate(string newInventoryModelId)
        {
            InventoryHeaderTableAccess inventoryHeaderTableAccess = new InventoryHeaderTableAccess();            
            string inventoryModelID;
            // The only caller here passes an empty string, so a fresh ID is always fetched from
            // CallBackClass.
            if (newInventoryModelId == string.Empty)
            {
                inventoryModelID = CallBackClass.GetInventoryModelID();
            }
            else
            {
                inventoryModelID = newInventoryModelId;
            }
            // The new ID is stored on the dialog before the header insert.
            // SaveGlacialListDelegetData then writes the orders under this same model ID.
            m_inventoryModelID = inventoryModelID;
            string strInsertFormat = "Insert into InventoryHeaderTable (InventoryModelID,Owner,ModelCode,"+
                "ModelType,BaseIndexCode,ModelDescription) VALUES ('{0}','{1}','{2}','{3}','{4}','{5}')";
            string iIndeCode;
            // With no index chosen, the header stores "0" as BaseIndexCode. SaveEditTemplate
            // stores an empty string in the same case.
            if (comboBoxIndex.SelectedValue == null)
            {
                iIndeCode = "0";
            }
            else
            {
                iIndeCode = comboBoxIndex.SelectedValue.ToString();
            }
                

            //插入 InventoryHeaderTable 表的语句
            string inverntoryTableInsertSql = string.Format(strInsertFormat,EscapeSql(inventoryModelID),CallBackClass.OwnerID,EscapeSql(textBoxName.Text.Trim()),
                                                EscapeSql(textBoxType.Text.Trim()), EscapeSql(iIndeCode),
                                                EscapeSql(textBoxDescriptin.Text.Trim()));
            // Runs on the UI thread. If it throws, buttonOK_Click's catch re-enables the form and
            // no orders are sent, though m_inventoryModelID already holds the new ID.
            inventoryHeaderTableAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, inverntoryTableInsertSql, "1");
        }
        /// <summary>
        /// 编辑保存模板
        /// </summary>
        private void SaveEditTemplate()
        {
            // The same header UPDATE as SaveImportTemplate, except that the selected index code is
            // trimmed before it is written.
            InventoryHeaderTableAccess inventoryHeaderTableAccess = new InventoryHeaderTableAccess();
            string strSqlFormat = " update InventoryHeaderTable set ModelCode = '{0}' ,ModelType='{1}',BaseIndexCode = '{2}',"+
                "ModelDescription='{3}' where InventoryModelID = '{4}'";
            string sql = string.Format(strSqlFormat,
                EscapeSql(textBoxName.Text.Trim()),
                EscapeSql(textBoxType.Text.Trim()),
                comboBoxIndex.SelectedValue == null ? string.Empty : EscapeSql(comboBoxIndex.SelectedValue.ToString().Trim()),
                EscapeSql(this.textBoxDescriptin.Text.Trim()),
                EscapeSql(m_inventoryModelID));
            inventoryHeaderTableAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, "2");
        }
        #endregion

        #region 再次打开模板
        /// <summary>
        /// 保存再次打开的模板
        /// </summary>
        private void SaveUpdataTemplate()
        {
            //定义删除 InventoryOrderTable 表的语句           
            InventoryOrderTableAccess inventoryOrderTabAccess = new InventoryOrderTableAccess();
            // In Update mode every stored order of the template is deleted first. The rows in
            // m_GlacialListData were all added in this session, so at OK they are inserted again
            // as Added rows.
            string strSqlFormat = " delete from InventoryOrderTable where InventoryModelID='{0}'";
            string delStringOfOrderTable = string.Format(strSqlFormat, EscapeSql(m_inventoryModelID));
            //删除InventoryOrderTable表的相关信息的语句
            bool blnDelDataOfOrderTable = inventoryOrderTabAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession,
                delStringOfOrderTable, "3");
            // The header is updated only when the delete reports success. Even so, the order rows
            // are still sent afterwards by the background save.
            if (blnDelDataOfOrderTable)
            {
                SaveImportTemplate();
            }
        }
        #endregion

        private void BindHistoryData(string inventoryModelID)
        {
            // Loads the template's stored orders into m_GlacialListData and adds one list item per
            // row. A failed query leaves both table fields null and the list empty.
            m_GlacialListData = GetInventoryOrderData(inventoryModelID);
            // Both fields refer to the same DataTable, so a change made through one is visible
            // through the other.
            m_OldDataDt = m_GlacialListData; 
            if (m_GlacialListData != null)
            {
                GLItem lvi;
                foreach (DataRow dr in m_GlacialListData.Rows)
                { 
                    lvi = new GLItem();
                    // Loaded items keep their stored order numbers, so GetDelegateID continues
                    // numbering after the highest one.
                    lvi.Text = dr["InventoryOrderNo"].ToString();
                    lvi.SubItems[1].Text = dr["IssueCode"].ToString();
                    lvi.SubItems[2].Text = GetIssueMasterName(GetDataTable.DtIssueCode, dr["IssueCode"].ToString());
                    lvi.SubItems[3].Text = GetMarketName(dr["MarketCode"].ToString());
                    lvi.SubItems[3].Tag = dr["MarketCode"];
                    lvi.SubItems[4].Text = GetDelegateType(dr["IssueCode"].ToString());
                    lvi.SubItems[5].Text = dr["Quantity"].ToString();
                    if (dr["BuySell"].ToString().TrimEnd() == "1")
                    {
                        lvi.SubItems[6].Text = "卖";
                    }
                    else if (dr["BuySell"].ToString().TrimEnd() == "3")
                    {
                        lvi.SubItems[6].Text = "买";
                    }
                    else
                    {
                        lvi.SubItems[6].Text = "";
                    }
                    lvi.SubItems[7].Text = dr["Price"].ToString();
                    lvi.SubItems[8].Text = dr["AccountCode"].ToString();
                    lvi.ForeColor = System.Drawing.Color.Yellow;
                    glacialListDeleget.Items.Add(lvi);
                }
                glacialListDeleget.Refresh();
            }
        }

        private DataTable GetInventoryOrderData(string inventoryModelID)
        {
            DataTable dt = null;
            InventoryOrderTableAccess invOrderTableAccess = new InventoryOrderTableAccess();
            try
            {
                dt = invOrderTableAccess.QueryTableSyncDBData(CallBackClass.ClientSession,
                    invOrderTableAccess.GetCurrentInventoryOrderData(inventoryModelID));

            }
            catch (Exception ex)
            {
                
                //记录客户端的异常到数据库中
                LuaFrameWork.SMGui.Common.SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                MessageBox.Show(ex.Message, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            // Errors are logged and shown to the user, and null is returned instead of rethrowing,
            // so callers must handle a null table.
            return dt;
        }

        private void InitImportData()
        {
            // Appends one list item and one Added backing row for each import row. Nothing already
            // in the list or the table is removed.
            foreach (DataRow drNew in ImportDataDT.Rows)
            {
                GLItem subItemNew = new GLItem();
                // Imported items are numbered after the items already in the list. An import into
                // a list ending at 5 starts at 6.
                subItemNew.Text = GetDelegateID();
                subItemNew.SubItems[1].Text = drNew["IssueCode"].ToString();
                subItemNew.SubItems[2].Text = drNew["Name"].ToString();
                subItemNew.SubItems[3].Text = drNew["MarketName"].ToString();
                // The market code is trimmed for the Tag, but the untrimmed value goes into the
                // backing row.
                subItemNew.SubItems[3].Tag = drNew["MarketCode"].ToString().Trim();
                subItemNew.SubItems[4].Text = drNew["Type"].ToString();
                subItemNew.SubItems[5].Text = drNew["Quantity"].ToString();
                // BuySell arrives as display text, so it is copied straight into the cell. Only
                // the backing row converts it to a code.
                subItemNew.SubItems[6].Text = drNew["BuySell"].ToString();
                subItemNew.SubItems[7].Text = drNew["Price"].ToString();
                subItemNew.SubItems[8].Text = drNew["AccountCode"].ToString();
                subItemNew.ForeColor = System.Drawing.Color.Yellow;
                //因为这个Glagialist的使用机制主要取这个list就不以"OrderNO"列为准，而是按自增长的主键顺序的
                //故这里再添加的时候Text不取OrderNo，而使用序号+1
                glacialListDeleget.Items.Add(subItemNew);
                // m_GlacialListData must already have its columns (New, Update) or be the queried
                // table (Import, Edit). If it is null, NewRow throws.
                DataRow drNew2 = m_GlacialListData.NewRow();
                if (m_inventoryModelID != string.Empty)
                {
                    drNew2["InventoryModelID"] = m_inventoryModelID;
                }
                drNew2["InventoryOrderNo"] = subItemNew.SubItems[0].Text;
                drNew2["IssueCode"] = drNew["IssueCode"].ToString();                
                // The display text from the import is converted to the stored code: 卖 becomes 1
                // and 买 becomes 3. Other values leave BuySell empty.
                if (drNew["BuySell"].ToString() == "卖")
                {
                    drNew2["BuySell"] = 1;
                }
                else if (drNew["BuySell"].ToString() == "买")
                {
                    drNew2["BuySell"] = 3;
                }
                drNew2["Price"] = drNew["Price"];
                drNew2["Quantity"] = drNew["Quantity"];
                drNew2["MarketCode"] = drNew["MarketCode"];
                drNew2["AccountCode"] = drNew["AccountCode"];
                m_GlacialListData.Rows.Add(drNew2);
            }

            glacialListDeleget.Refresh();
        }

        private void BindText()
        {
            InventoryHeaderTableAccess invHeaderAccess = new InventoryHeaderTableAccess();
            // The header access is given a bare filter condition on the model ID, not a full
            // statement. If no row is found, the fields stay empty.
            DataTable resultDt = invHeaderAccess.QueryTableSyncDBData(CallBackClass.ClientSession, string.Format(" InventoryModelID='{0}'", EscapeSql(m_inventoryModelID)));
            if (resultDt.Rows.Count > 0)
            {
                textBoxName.Text = resultDt.Rows[0]["ModelCode"].ToString();

                textBoxType.Text = resultDt.Rows[0]["ModelType"].ToString();
                // The stored index code is selected by value. A code that is not in the index list
                // leaves no selection.
                comboBoxIndex.SelectedValue = resultDt.Rows[0]["BaseIndexCode"].ToString();
                textBoxDescriptin.Text = resultDt.Rows[0]["ModelDescription"].ToString();
            }
        }

        /// <summary>
        /// 获取最新的绑定项ID
        /// </summary>
        /// <returns></returns>
        private string GetDelegateID()
        {
            // The next order number is one more than the largest numeric Text in the list. Items
            // "1", "3" and "7" give "8". An empty list gives "1". Non-numeric texts are ignored.
            // Numbers freed by deletion are not reused.
            int result = 1;
            int currentNO = 0;
            foreach (GLItem glvi in glacialListDeleget.Items)
            {
                if (Int32.TryParse(glvi.Text, out currentNO) && currentNO >= result)
                    result = currentNO + 1;
            }
            return result.ToString();
        }
        /// <summary>
        /// 插入数据到InventOrderTable表中
        /// </summary>
        /// <param name="inventoryModeID"></param>
        private void InsertInventoryOrderTable(string inventoryModeID)
        {
            // Writes one INSERT per list item. Every value is taken from the list texts and the
            // market cell's Tag, not from m_GlacialListData, so any row state is ignored.
            InventoryOrderTableAccess invOrderTableAccess = new InventoryOrderTableAccess();
            StringBuilder sbInventoryOrderInsert;
            foreach (GLItem lvi in  glacialListDeleget.Items)
            {
                sbInventoryOrderInsert = new StringBuilder();
                sbInventoryOrderInsert.Append(" Insert into InventoryOrderTable (InventoryModelID,InventoryOrderNo,IssueCode,"+
                    "MarketCode,Quantity,BuySell,Price,AccountCode) VALUES ('");
                sbInventoryOrderInsert.Append(EscapeSql(inventoryModeID) + "',");
                sbInventoryOrderInsert.Append(SqlNumber(lvi.Text) +",'");
                sbInventoryOrderInsert.Append(EscapeSql(lvi.SubItems[1].Text) + "','");
                sbInventoryOrderInsert.Append(EscapeSql(Convert.ToString(lvi.SubItems[3].Tag)) + "',");
                sbInventoryOrderInsert.Append(SqlNumber(lvi.SubItems[5].Text) + ",");
                if (lvi.SubItems[6].Text == "卖")
                {
                    sbInventoryOrderInsert.Append("'1','");
                }
                else if (lvi.SubItems[6].Text == "买")
                {
                    sbInventoryOrderInsert.Append("'3','");
                }
                else
                {
                    // An order with neither 卖 nor 买 is stored with the code '-1'.
                    sbInventoryOrderInsert.Append("'-1','");
                }
                sbInventoryOrderInsert.Append(EscapeSql(lvi.SubItems[7].Text) + "','");
                sbInventoryOrderInsert.Append(EscapeSql(lvi.SubItems[8].Text) + "')");

                invOrderTableAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sbInventoryOrderInsert.ToString(), "1");
            }
        }
        private void InitEditData()
        {
            // Fills the header fields from SelectedTemplateRow, trimmed, and then queries the
            // stored orders by that row's InventoryModelID.
            textBoxName.Text = m_drSelectedTemplate["ModelCode"].ToString().Trim();
            textBoxType.Text = m_drSelectedTemplate["ModelType"].ToString().Trim();
            // FindString matches the start of an entry's text. An empty name is forced to -1, so
            // no index is selected.
            int index = comboBoxIndex.FindString(m_IndexName.Trim());
            if  (m_IndexName.Trim() == "")
            {
                index = -1;
            }
            comboBoxIndex.SelectedIndex = index;
            textBoxDescriptin.Text = m_drSelectedTemplate["ModelDescription"].ToString().Trim();
            InventoryOrderTableAccess invOrderTableAccess = new InventoryOrderTableAccess();
            // The query uses the selected row's InventoryModelID, while the save SQL keys on
            // m_inventoryModelID.
            string strSql = invOrderTableAccess.GetCurrentInventoryOrderData(m_drSelectedTemplate["InventoryModelID"].ToString());
            m_GlacialListData = invOrderTableAccess.QueryTableSyncDBData(CallBackClass.ClientSession,
                                                                                                       strSql);

            // A null query result leaves the list empty and m_GlacialListData null, which the edit
            // and delete handlers check before they use the table.
            if (m_GlacialListData != null)
            {				
                GLItem lvi;
                foreach (DataRow dr in m_GlacialListData.Rows)
                {
                    lvi = new GLItem();
                    // Tag keeps the loaded order number as text, alongside the same value shown as
                    // the item's Text.
                    lvi.Tag = dr["InventoryOrderNo"].ToString();
                    lvi.Text = dr["InventoryOrderNo"].ToString();
                    lvi.SubItems[1].Text = dr["IssueCode"].ToString();
                    lvi.SubItems[2].Text = GetIssueMasterName(GetDataTable.DtIssueCode, dr["IssueCode"].ToString());
                    lvi.SubItems[3].Text = GetMarketName(dr["MarketCode"].ToString().Trim());
                    lvi.SubItems[3].Tag = dr["MarketCode"].ToString().Trim();
                    lvi.SubItems[4].Text = GetDelegateType(dr["IssueCode"].ToString());
                    lvi.SubItems[5].Text = dr["Quantity"].ToString();
                    if (dr["BuySell"].ToString().Trim() == "1")
                    {
                        lvi.SubItems[6].Text = "卖";
                    }
                    else if (dr["BuySell"].ToString().Trim() == "3")
                    {
                        lvi.SubItems[6].Text = "买";
                    }
                    else
                    {
                        lvi.SubItems[6].Text = "";
                    }
                    lvi.SubItems[7].Text = dr["Price"].ToString();
                    lvi.SubItems[8].Text = dr["AccountCode"].ToString();
                    lvi.ForeColor = System.Drawing.Color.Yellow;
                    glacialListDeleget.Items.Add(lvi);
                }

                if (m_GlacialListData.Rows.Count > 0)
                {
                    // The Tag starts as the model ID taken from the loaded rows. A non-empty
                    // InventoryModelID passed in by the caller then overrides it.
                    glacialListDeleget.Tag = m_GlacialListData.Rows[0]["InventoryModelID"].ToString();
                }
            }
            if (m_inventoryModelID != string.Empty)
            {
                glacialListDeleget.Tag = m_inventoryModelID;
            }
            glacialListDeleget.Refresh();

        }

        private void buttonExplort_Click(object sender, System.EventArgs e)
        {
            if (glacialListDeleget.Items.Count == 0)
            {
                MessageBox.Show(String.NODataExport, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // ModelExport receives a fresh table built from the list, so later changes to the list
            // do not affect it.
            ModelExport getModel = new ModelExport();
            getModel.Dt = GetExportDataTemplate();
            getModel.ShowDialog();
        }

        /// <summary>
        /// 给导出的模板用的
        /// </summary>
        /// <returns></returns>
        private DataTable GetExportDataTemplate()
        {
            // Columns added by name alone are typed string, so the order number parsed below is
            // stored back as text. The parse only makes sure it is numeric.
            DataTable dtResult = new DataTable();
            dtResult.Columns.Add("序号");
            dtResult.Columns.Add("代码");
            dtResult.Columns.Add("名称");
            dtResult.Columns.Add("市场");
            dtResult.Columns.Add("类型");
            dtResult.Columns.Add("数量");
            dtResult.Columns.Add("买卖");
            dtResult.Columns.Add("价格");
            dtResult.Columns.Add("账号");
            DataRow dr = null;
            foreach (GLItem lvi in glacialListDeleget.Items)
            {
                dr = dtResult.NewRow();
                // The number column is parsed as an int, so a non-numeric number text makes the
                // export throw.
                dr["序号"] = int.Parse(lvi.SubItems[0].Text);
                dr["代码"] = lvi.SubItems[1].Text;
                dr["名称"] = lvi.SubItems[2].Text;
                dr["市场"] = lvi.SubItems[3].Text;
                dr["类型"] = lvi.SubItems[4].Text;
                dr["数量"] = lvi.SubItems[5].Text;
                dr["买卖"] = lvi.SubItems[6].Text;
                dr["价格"] = lvi.SubItems[7].Text;
                dr["账号"] = lvi.SubItems[8].Text;
                dtResult.Rows.Add(dr);
            }
            return dtResult;
        }
        /// <summary>
        /// 指数改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxIndex_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        private void TemplateDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
            // While a save is in progress, ControlBox is false and closing is cancelled. This
            // keeps the dialog open until CallBackMethod restores ControlBox. Cancel and the
            // title-bar close button are both blocked during that time.
            if (ControlBox == false)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// NewIOV导入
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            NewImportDialog newGet = new NewImportDialog(ImportType.NewImport);
            if(newGet.ShowDialog() == DialogResult.OK)
            {
                // Each import replaces the previous import table, and its rows are appended to the
                // list. Items already in the list stay in place.
                m_ImportDataDT = newGet.DTNewImport;
                // The new rows enter m_GlacialListData in Added state and are numbered after the
                // current items, so OK inserts them in every mode.
                InitImportData();
            }            
        }

	}
}
