/*
 * Runs a multi-page Windows Forms wizard that creates or edits a trading scheme binding a strategy
 * version to a portfolio of issues. Load registers for G04 messages, fills the shared market and
 * issue caches if they are empty, reads the strategy's description and public type, and requests
 * the strategy's released versions with a G03 message before the first page is shown. Next and
 * Back move m_step, and ShowStep shows the matching panel and initialises that page on every
 * visit. On page 2, issues move between source grids (one market's issues, or a portfolio's or CSV
 * file's items) and the result table m_ResultData. Three quoted, comma-separated lists kept
 * alongside the result rows feed "not in" row filters that hide items already chosen, and a search
 * box appends its own clause to the left grid's filter after stripping the previous one.
 */
#define Trace

using RaltaVo.Dialogs;
using LuaFrameWork;
using LuaFrameWork.Messages;
using LuaFrameWork.SCSMessage;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
namespace RaltaVo.Dialogs.Fast
{
	public partial class FastTransactionWinzard : BaseParentForm, ISCSEventListener
	{
		/// <summary>
		/// Logger named after the declaring type; BindStrategyVersion writes its caught exceptions
		/// here instead of showing them.
		/// </summary>
		private readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Starts as New. It sets the window title prefix, decides whether Back is enabled on step
		/// 1, and decides whether InitStep2 loads stored portfolio content.
		/// </summary>
		private StrategyManagerActionType m_actionType = StrategyManagerActionType.New;
		/// <summary>
		/// Index into ShowStep's panel and title arrays, so it must stay within 0 to 7; 7 is the
		/// save page that only RefreshProcess sets.
		/// </summary>
		private int m_step = 1;
		private string m_currentUserID = "";
		private string m_portfolioID = "";
		private string m_portfolioName = "";
		private string m_strategyID = "";
		private string m_strategyName = "";
		private string m_strategyVersion = "";
		/// <summary>
		/// Set together with m_strategyVersion by the StrategyVersion setter, and left unchanged
		/// when BindStrategyVersion replaces m_strategyVersion with a listed version.
		/// </summary>
		private string m_strategyVersion_old = "";
		private string m_strategyOwnerID = "";
		private string m_StrategyDescription = "";
		private string m_strategyPublicType = "";
		/// <summary>
		/// The PortfolioName setter also writes this field, so the instance name follows the
		/// portfolio name unless set otherwise.
		/// </summary>
		private string m_StrategyInstanceName = "";
		private string m_parameterXML = "";
		private string currentXMLTXT = "";
		/// <summary>
		/// Scratch string used only inside textBoxFilter_TextChanged, and reset to empty after each
		/// use.
		/// </summary>
		private string m_leftFilter = "";
		/// <summary>
		/// Set once InitStep2 has done its one-time part: the account cache and, in Edit mode, the
		/// stored content. Later visits to page 2 only refresh the market and portfolio lists.
		/// </summary>
		private bool m_step2Inited;
		private bool m_step3Inited;
		private bool m_step4Inited;
		/// <summary>
		/// Despite its name, this holds the issue master table (DtIssueCode); the market handler
		/// selects rows from it by PriorMarket.
		/// </summary>
		private DataTable m_AllMarketCode;
		/// <summary>
		/// A schema-only clone of m_AllMarketCode, refilled with one market's issues at a time; its
		/// DefaultView feeds dataGridViewLeft.
		/// </summary>
		private DataTable m_MarketCodeData;
		/// <summary>
		/// The result schema with IssueShortLocalName swapped for IssueShortName and IssueName; it
		/// holds the items of the picked portfolio or of an imported CSV file.
		/// </summary>
		private DataTable m_PortfolioItems;
		/// <summary>
		/// The issues chosen on page 2. Each row added or removed here has its issue code,
		/// portfolio ID and content number added to or removed from the three lists below.
		/// </summary>
		private DataTable m_ResultData;
		private DataTable m_dtParameterData;
		private DataTable m_dtScheduleData;
		private DataTable m_dtSMUI;
		private DataTable m_dtPortfolioPageData;
		/// <summary>
		/// Comma-separated, single-quoted issue codes of the result rows, e.g. 'A','B', written
		/// straight into "IssueCode not in (...)" filters.
		/// </summary>
		private System.Text.StringBuilder m_SbResultIssueCodes = new System.Text.StringBuilder();
		/// <summary>
		/// Portfolio IDs of the result rows in the same form. Market issues add '0', so this list
		/// can hold many duplicates.
		/// </summary>
		private System.Text.StringBuilder m_SbResultPortfolioIDs = new System.Text.StringBuilder();
		/// <summary>
		/// Content numbers of the result rows in the same form, used against the ContentNo column
		/// of m_PortfolioItems.
		/// </summary>
		private System.Text.StringBuilder m_SbResultOrderIDs = new System.Text.StringBuilder();
		private System.Text.StringBuilder sbMarketCodeIsEmpty = new System.Text.StringBuilder();
		private string m_AttachmentDirectory = Application.StartupPath + "\\SMAttachment\\";
		/// <summary>
		/// Instance of the nested query class; InitStep2 uses it in Edit mode to load the stored
		/// content into m_ResultData.
		/// </summary>
		private PortfolioContentQuery DelegateAccess = new PortfolioContentQuery();
		private DataAccess.Data.PortfolioPageTableAccess PortfolioPageAccess = new DataAccess.Data.PortfolioPageTableAccess();
		private DataAccess.Data.DTSStrategyListTableAccess StrategyListTableAccess = new DataAccess.Data.DTSStrategyListTableAccess();
		private DataAccess.Data.DTSUserPortfolioStrategyTable DTSUserPortfolioStrategyTableAccess = new DataAccess.Data.DTSUserPortfolioStrategyTable();
		private DataAccess.Data.DTSStrategyScheduleTableAccess m_StrategyScheduleAccess = new DataAccess.Data.DTSStrategyScheduleTableAccess();
		private DataAccess.Data.DTSStrategyScheduleTableAccess DTSStrategyScheduleAccess = new DataAccess.Data.DTSStrategyScheduleTableAccess();
		private DataAccess.Data.RALMEDEXStrategyScheduleTableAccess RALMEDEXStrategyScheduleAccess = new DataAccess.Data.RALMEDEXStrategyScheduleTableAccess();

		/// <summary>
		/// The portfolio content rows of a query, in a table of the query's own columns.
		/// </summary>
		private class PortfolioContentQuery : DataAccess.Data.PortfolioContentTableAccess
		{
			/// <summary>
			/// Hides the base method. When dt is null it builds a fresh table with NewResultTable's
			/// nine string columns, lets the base query fill it, and returns it, so callers get a
			/// non-null table even when they pass none.
			/// </summary>
			public new DataTable QueryCommonTableSyncDBLib(IntPtr client, string sql, string eventName, DataTable dt)
			{
				DataTable result = dt ?? NewResultTable();
				base.QueryCommonTableSyncDBLib(client, sql, eventName, result);
				return result;
			}
		}

		/// <summary>
		/// Builds an empty table named PortfolioContentTable with nine string columns. Prices and
		/// quantities are kept as text too, such as "0.00" and "0", which is how AddResultRow
		/// stores them.
		/// </summary>
		private static DataTable NewResultTable()
		{
			DataTable dt = new DataTable("PortfolioContentTable");
			foreach (string column in new string[] { "PortfolioID", "IssueCode", "IssueShortLocalName", "ContentNo", "BuySell", "Price", "Quantity", "MarketCode", "AccountCode" })
			{
				dt.Columns.Add(column, typeof(string));
			}
			return dt;
		}

		/// <summary>
		/// Builds every table schema before Load runs, so the grids and handlers have columns to
		/// bind to even in New mode, when nothing is loaded.
		/// </summary>
		public FastTransactionWinzard()
		{
			this.InitializeComponent();
			this.m_ResultData = NewResultTable();
			this.m_PortfolioItems = NewResultTable();
			// After the swap, m_PortfolioItems has PortfolioID, IssueCode, ContentNo, BuySell,
			// Price, Quantity, MarketCode, AccountCode, IssueShortName and IssueName, in that
			// order.
			this.m_PortfolioItems.Columns.Remove("IssueShortLocalName");
			this.m_PortfolioItems.Columns.Add("IssueShortName", typeof(string));
			this.m_PortfolioItems.Columns.Add("IssueName", typeof(string));
			// Parameter rows are kept per portfolio, with default, range and field type beside the
			// value, all as strings.
			this.m_dtParameterData = new DataTable("Parameters");
			foreach (string column in new string[] { "PortfolioID", "ParameterName", "ParameterValue", "DefalutValue", "Description", "MinValue", "MaxValue", "FieldType" })
			{
				this.m_dtParameterData.Columns.Add(column, typeof(string));
			}
			this.m_dtScheduleData = new DataTable("StrategyScheduleTable");
			foreach (string column in new string[] { "PortfolioID", "StrategyID", "SVNVersion", "StartSSTime", "EndSSTime", "OperationType", "SSOvernightFlag" })
			{
				this.m_dtScheduleData.Columns.Add(column, typeof(string));
			}
		}

		public StrategyManagerActionType ActionType
		{
			get { return this.m_actionType; }
			set { this.m_actionType = value; }
		}

		/// <summary>The wizard page shown first: 0 picks a strategy, 1 to 6 edit it.</summary>
		public int Step
		{
			get { return this.m_step; }
			set { this.m_step = value; }
		}

		public string CurrentUserID
		{
			get { return this.m_currentUserID; }
			set { this.m_currentUserID = value; }
		}

		public string PortfolioID
		{
			get { return this.m_portfolioID; }
			set { this.m_portfolioID = value; }
		}

		/// <summary>
		/// The setter also copies the name into m_StrategyInstanceName.
		/// </summary>
		public string PortfolioName
		{
			get { return this.m_portfolioName; }
			set { this.m_portfolioName = value; this.m_StrategyInstanceName = value; }
		}

		public string StrategyID
		{
			get { return this.m_strategyID; }
			set { this.m_strategyID = value; }
		}

		public string StrategyName
		{
			get { return this.m_strategyName; }
			set { this.m_strategyName = value; }
		}

		/// <summary>The version the row stands on; the version kept for the update's WHERE clause.</summary>
		public string StrategyVersion
		{
			get { return this.m_strategyVersion; }
			set { this.m_strategyVersion = value; this.m_strategyVersion_old = value; }
		}

		public string StrategyOwnerID
		{
			get { return this.m_strategyOwnerID; }
			set { this.m_strategyOwnerID = value; }
		}

		/// <summary>
		/// Runs in a set order: the G04 listener first, then the cache loads that the following
		/// lines read directly, then the strategy row, the version list, and finally the first
		/// page.
		/// </summary>
		private void StrategyInstanceWinzard_Load(object sender, EventArgs e)
		{
			CallBackClass.AddSCSListener("G04", this);
			if (DataAccess.Data.GetDataTable.DtMarketCode == null)
			{
				DataAccess.Data.GetDataTable.GetMarketCodeTableData(CallBackClass.IsGetLocalData);
			}
			if (DataAccess.Data.GetDataTable.DtIssueCode == null)
			{
				DataAccess.Data.GetDataTable.GetIssueMasterTableData(CallBackClass.IsGetLocalData);
			}
			// Reads DtIssueCode right after the load above; if the cache were still null, the
			// Clone on the next line would throw.
			this.m_AllMarketCode = DataAccess.Data.GetDataTable.DtIssueCode;
			// Clone copies columns only. Rows arrive per market in
			// dataGridViewMarket_CurrentCellChanged.
			this.m_MarketCodeData = this.m_AllMarketCode.Clone();
			DataTable buySell = new DataTable();
			buySell.Columns.Add("display", typeof(string));
			buySell.Columns.Add("value", typeof(string));
			// Maps display text to the stored BuySell codes: the sell label is 1 and the buy label
			// is 3. The portfolio item formatting and the CSV import use the same two codes.
			buySell.Rows.Add("卖", "1");
			buySell.Rows.Add("买", "3");
			this.ColumnResultBuySell.DataSource = buySell;
			this.ColumnResultBuySell.DisplayMember = "display";
			this.ColumnResultBuySell.ValueMember = "value";
			// Clone reuses the display and value columns without copying the buy and sell rows.
			DataTable publicType = buySell.Clone();
			publicType.Rows.Add("私有", "0");
			publicType.Rows.Add("公有", "1");
			this.comboBoxStrategyPublicType.DataSource = publicType;
			this.comboBoxStrategyPublicType.DisplayMember = "display";
			this.comboBoxStrategyPublicType.ValueMember = "value";
			// The strategy ID goes through EscapeSqlValue before it is placed between quotes.
			DataTable strategy = this.StrategyListTableAccess.QueryTableSyncDBData_ByClient(CallBackClass.ClientSession, string.Format(" select l.StrategyID,l.StrategyName,l.Description,l.StrategyCategory,l.UserID,l.PublicType , l.IsCharge,l.ChargeDescription,l.PublicVersionID,'0' as ReleaseNo from dbo.DTSStrategyListTable l  where l.StrategyID = '{0}'", EscapeSqlValue(this.m_strategyID)));
			if (strategy.Rows.Count > 0)
			{
				this.m_StrategyDescription = strategy.Rows[0]["Description"].ToString();
				// Any PublicType other than "1" after trimming, including an empty one, becomes
				// "0", so the combo's SelectedValue matches one of its two rows.
				this.m_strategyPublicType = strategy.Rows[0]["PublicType"].ToString().Trim() == "1" ? "1" : "0";
			}
			else
			{
				this.m_strategyPublicType = "0";
			}
			this.labelStrategyID.Text = this.m_strategyID;
			this.labelPortfolioID.Text = this.m_portfolioID;
			this.textBoxStrategyName.Text = this.m_strategyName;
			this.textBoxPortfolioName.Text = this.m_portfolioName;
			this.textBoxVersionDescription.Text = this.m_StrategyDescription;
			this.comboBoxStrategyPublicType.SelectedValue = this.m_strategyPublicType;
			// An empty ID means no strategy is known yet, as on step 0 in New mode, so no G03
			// request is sent.
			if (this.m_strategyID != "")
			{
				this.BindStrategyVersion();
			}
			this.ShowStep();
		}

		/// <summary>Shows the current step's page and buttons, and loads the page the first time.</summary>
		private void ShowStep()
		{
			// Both arrays are indexed by m_step, so a step outside 0 to 7 makes titles[m_step]
			// throw IndexOutOfRangeException.
			Panel[] pages = new Panel[] { this.panelStep0, this.panelStep1, this.panelStep2, this.panelStep3, this.panelStep4, this.panelStep5, this.panelStep6, this.panelStep7 };
			string[] titles = new string[] { "选择策略", "第一步：基本信息", "第二步：品种选择", "第三步：参数设置", "第四步：日程设置", "第五步：监控画面", "第六步：信息确认", "保存" };
			for (int i = 0; i < pages.Length; i++)
			{
				pages[i].Visible = i == this.m_step;
			}
			this.Text = (this.ActionType == StrategyManagerActionType.Edit ? "编辑交易方案 " : "新建交易方案 ") + titles[this.m_step];
			// Enabled from step 2 upwards. On step 1 it is enabled only in New mode, so Edit
			// cannot go back to the step 0 strategy list.
			this.buttonPre.Enabled = this.m_step > 1 || (this.m_step == 1 && this.ActionType == StrategyManagerActionType.New);
			// Next disappears from step 6 onwards and Finish appears only on 6, so the save page 7
			// shows neither.
			this.buttonNext.Visible = this.m_step < 6;
			this.buttonFinish.Visible = this.m_step == 6;
			this.buttonDefaultParameter.Visible = this.m_step == 3;
			this.buttonAddSchedule.Visible = this.m_step == 4;
			this.buttonEditSchedule.Visible = this.m_step == 4;
			this.buttonDeleteSchedule.Visible = this.m_step == 4;
			this.buttonResetSMXml.Visible = this.m_step == 5;
			// Pages 2 to 5 are initialised on every visit; only InitStep2's flag in the shown code
			// limits what reruns. Step 6 regenerates the HTML and opens a path built from the
			// portfolio, strategy and version, e.g. portfolio 12, strategy 7 and version 3_1 give
			// StrategyInstanceHtml\12_7_3_1.htm.
			switch (this.m_step)
			{
				case 2:
					this.InitStep2();
					break;
				case 3:
					this.InitStep3();
					break;
				case 4:
					this.InitStep4();
					break;
				case 5:
					this.InitStep5();
					break;
				case 6:
					this.GenerateHtmlFile();
					this.webBrowser1.Navigate(Application.StartupPath + "\\StrategyInstanceHtml\\" + this.m_portfolioID + "_" + this.m_strategyID + "_" + this.m_strategyVersion + ".htm");
					break;
			}
		}

		private void buttonNext_Click(object sender, EventArgs e)
		{
			// On step 0 a strategy must first be picked in the list;
			// glacialListStrategy_MouseClick sets m_strategyID.
			if (this.m_step == 0 && this.m_strategyID == "")
			{
				MessageBox.Show("请选择策略!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			// Commits a pending cell edit in the result grid. If EndEdit returns false, the wizard
			// stays on page 2. No upper bound is checked here because ShowStep hides Next from
			// step 6.
			if (this.m_step == 2 && this.dataGridViewResult.IsCurrentCellInEditMode && !this.dataGridViewResult.EndEdit())
			{
				return;
			}
			this.m_step++;
			this.ShowStep();
		}

		private void buttonPre_Click(object sender, EventArgs e)
		{
			// Keeps m_step from going below 0, the lowest index ShowStep accepts.
			if (this.m_step == 0)
			{
				return;
			}
			this.m_step--;
			this.ShowStep();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			base.Close();
		}

		private void StrategyInstanceWinzard_KeyUp(object sender, KeyEventArgs e)
		{
			// Escape behaves exactly like the Cancel button and closes the dialog with
			// DialogResult.Cancel.
			if (e.KeyCode == Keys.Escape)
			{
				this.buttonCancel_Click(sender, e);
			}
		}

		/// <summary>Picks the clicked strategy (name, then ID in the list's columns) on the first page.</summary>
		private void glacialListStrategy_MouseClick(object sender, MouseEventArgs e)
		{
			if (this.glacialListStrategy.SelectedItems.Count == 0)
			{
				return;
			}
			// Only the first selected item counts. The version list is not rebound here.
			GlacialComponents.Controls.GLItem item = (GlacialComponents.Controls.GLItem)this.glacialListStrategy.SelectedItems[0];
			this.m_strategyName = item.SubItems[0].Text;
			this.m_strategyID = item.SubItems[1].Text;
		}

		/// <summary>Marks the saves done so far on the last page: 2 the portfolio, 5 parameters, schedule and monitor, 7 all.</summary>
		private void RefreshProcess(int stepID)
		{
			// Moving to step 7 through ShowStep hides Next and Finish.
			this.m_step = 7;
			this.ShowStep();
			// Each check box appears only once its stage is reached, e.g. stepID 5 shows and ticks
			// the first three and leaves checkBoxStep5 hidden.
			this.checkBoxStep1_2.Visible = this.checkBoxStep1_2.Checked = stepID >= 2;
			this.checkBoxStep3.Visible = this.checkBoxStep3.Checked = stepID >= 5;
			this.checkBoxStep4.Visible = this.checkBoxStep4.Checked = stepID >= 5;
			this.checkBoxStep5.Visible = this.checkBoxStep5.Checked = stepID >= 7;
			// With a maximum of 7, stepID 5 fills five sevenths of the bar.
			this.progressBar1.Maximum = 7;
			this.progressBar1.Value = stepID;
			// Refresh repaints the panel at once rather than waiting for the next paint message.
			this.panelStep7.Refresh();
		}

		/// <summary>Makes the preview's controls read-only: every button inside is disabled.</summary>
		private void SetControlEnableSubThread(Control ctrl)
		{
			foreach (Control child in ctrl.Controls)
			{
				// A Button's own children are not visited; every other control is searched
				// recursively, so buttons nested at any depth are disabled.
				if (child is Button)
				{
					child.Enabled = false;
				}
				else
				{
					this.SetControlEnableSubThread(child);
				}
			}
		}

		/// <summary>A G04 told of a new release of this strategy: the version list is read again.</summary>
		private void GetReleaseVersion(string strategyID, string xmlDocstr)
		{
			this.BindStrategyVersion();
		}

		/// <summary>
		/// Sends a G03 request with CodeType "2" for this strategy and its owner, waits for the
		/// reply through GetResponse, and fills comboBoxStrategyVersions. A reply other than "1"
		/// shows the mapped rejection reason. A null reply does nothing. Any exception is logged
		/// and the dialog stays open.
		/// </summary>
		private void BindStrategyVersion()
		{
			try
			{
				G03 message = new G03();
				message.CodeID = this.m_strategyID;
				message.CodeType = "2";
				message.ReserveString = "";
				message.MessageType = "G03";
				message.UserID = this.m_strategyOwnerID;
				message.SendMsg();
				// If the response is missing or not a G03, the cast gives null and nothing is
				// shown.
				message = message.GetResponse() as G03;
				if (message != null)
				{
					if (message.ResponseType != "1")
					{
						MessageBox.Show(CommonClass.getMappingString(message.RejectReason), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
					else
					{
						string details = message.Details;
						XmlDocument dataXML = new XmlDocument();
						string xmlString = details;
						// The details are normalised by the two CallBackClass helpers before
						// LoadXml. Malformed XML still throws XmlException there, which the catch
						// below logs.
						xmlString = CallBackClass.CheckXmlEncoding(xmlString);
						CallBackClass.ConvertToValidXmlStr(ref xmlString);
						dataXML.LoadXml(xmlString);
						XmlNodeList detailNodes = SubversionXML.GetXmlNodeList(dataXML);
						DataTable dataTable = CommonClass.parseXMLNodeList(detailNodes);
						DataTable tableRadioGroupValue = new DataTable();
						tableRadioGroupValue.Columns.Add("display", typeof(string));
						tableRadioGroupValue.Columns.Add("value", typeof(string));
						string display = "";
						foreach (DataRow dr in dataTable.Rows)
						{
							// Only rows with PUBLISH_TYPE_NO 1 or 2 are listed, as
							// ITEM_TAG_PUBLISH_TYPE_NO, e.g. tag 12 and type 2 give "12_2" for
							// both display and value.
							if (dr["PUBLISH_TYPE_NO"].ToString() == "1" || dr["PUBLISH_TYPE_NO"].ToString() == "2")
							{
								display = dr["ITEM_TAG"].ToString() + "_" + dr["PUBLISH_TYPE_NO"].ToString();
								tableRadioGroupValue.Rows.Add(new object[]
								{
									display,
									display
								});
							}
						}
						// With no such version, the dialog closes with Cancel, even when this runs
						// from Load.
						if (tableRadioGroupValue.Rows.Count < 1)
						{
							MessageBox.Show("当前策略没有正式发布或回测发布的版本,不可升级!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							base.DialogResult = DialogResult.Cancel;
							base.Close();
						}
						else
						{
							this.comboBoxStrategyVersions.DataSource = tableRadioGroupValue;
							this.comboBoxStrategyVersions.DisplayMember = "display";
							this.comboBoxStrategyVersions.ValueMember = "value";
							// If the current version is not among the listed ones, the last listed
							// row wins, e.g. current "5_1" with "3_1" and "4_2" listed becomes
							// "4_2". m_strategyVersion_old keeps the old value.
							if (tableRadioGroupValue.Select(string.Format("value='{0}'", this.m_strategyVersion)).Length == 0)
							{
								this.m_strategyVersion = tableRadioGroupValue.Rows[tableRadioGroupValue.Rows.Count - 1]["value"].ToString().Trim();
							}
							this.comboBoxStrategyVersions.SelectedValue = this.m_strategyVersion;
						}
					}
				}
			}
			catch (Exception ex)
			{
				this.log.Error(ex);
			}
		}
		/// <summary>
		/// Every visit rebinds the market grid, selects its first row if none is selected,
		/// refreshes the left list and reloads the owner's portfolios sorted by PageID. The part
		/// after the m_step2Inited check runs once: it fills the account cache and, in Edit mode,
		/// loads the stored content into the result grid.
		/// </summary>
		private void InitStep2()
		{
			this.dataGridViewMarket.DataSource = DataAccess.Data.GetDataTable.DtMarketCode;
			if (this.dataGridViewMarket.Rows.Count > 0 && this.dataGridViewMarket.SelectedRows.Count == 0)
			{
				this.dataGridViewMarket.Rows[0].Selected = true;
			}
			// Calls the handler directly with nulls; the handler reads neither argument.
			this.dataGridViewMarket_CurrentCellChanged(null, null);
			DataAccess.Data.PortfolioTableAccess portfolioTableAccess = new DataAccess.Data.PortfolioTableAccess();
			// Filters portfolios by CallBackClass.OwnerID, not by m_currentUserID.
			DataTable dt = portfolioTableAccess.QueryTableSyncDBData(CallBackClass.ClientSession, string.Format(" UserID = '{0}'", EscapeSqlValue(CallBackClass.OwnerID)));
			dt.DefaultView.Sort = "PageID ASC";
			this.dataGridViewPortfolio.DataSource = dt.DefaultView;
			if (this.m_step2Inited)
			{
				return;
			}
			// Accounts load only when the cache is null. The query keeps the owner's mapping rows
			// whose KeyID1 is '5' and joins their KeyValue1 to the account code.
			if (DataAccess.Data.GetDataTable.DtAccountType == null)
			{
				string SQL = string.Format("select a.AccountCode,a.AccountName,a.AccountShortName,a.ClientID from AccountTable a inner join (Select UserID,a.BAMapID, KeyID1, KeyValue1, KeyID2, KeyValue2, KeyID3, KeyValue3, KeyID4, KeyValue4, KeyID5, KeyValue5 from BAMapTable a, UserBAMapTable b where a.BAMapID = b.BAMapID and UserID='{0}' ) b on b.KeyValue1 = a.AccountCode where b.KeyID1 ='5' ", EscapeSqlValue(CallBackClass.OwnerID.Trim()));
				DataAccess.Data.GetDataTable.GetAccountTableData(SQL, false);
			}
			// In New mode nothing is stored yet, so the result stays the empty table built by the
			// constructor.
			if (this.ActionType == StrategyManagerActionType.New)
			{
				this.m_step2Inited = true;
				return;
			}
			// The inner joins add the issue's short local name and keep only content rows whose
			// issue and market pair exists in IssueMarketTable.
			string SQLResult = string.Format(" select a.PortfolioID,a.IssueCode,b.IssueShortLocalName,a.ContentNo,a.BuySell,    a.Price,a.Quantity,a.MarketCode,a.AccountCode from PortfolioContentTable a \tinner join IssueMasterTable b on a.IssueCode = b.IssueCode \t\tinner join IssueMarketTable c on a.IssueCode = c.IssueCode and a.MarketCode = c.MarketCode\twhere a.PortfolioID ='{0}' ", EscapeSqlValue(Convert.ToString(this.m_portfolioID)));
			// Passing null makes the nested class build a fresh table, which replaces the one made
			// in the constructor.
			this.m_ResultData = DelegateAccess.QueryCommonTableSyncDBLib(CallBackClass.ClientSession, SQLResult, "_CurrentPortfolioContent", null);
			this.dataGridViewResult.DataSource = this.m_ResultData;
			// Registers every loaded row in the three lists so the left grids hide them. It reads
			// the grid cells, so the binding on the line above must come first.
			foreach (DataGridViewRow dr in this.dataGridViewResult.Rows)
			{
				this.AddResultIssueCodeStr(dr.Cells["ColumnResultIssueCode"].Value.ToString().Trim(), dr.Cells["ColumnResultPortfolioID"].Value.ToString().Trim(), dr.Cells["ColumnResultContentNo"].Value.ToString().Trim());
			}
			this.m_step2Inited = true;
		}
		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
		/// becomes a''b. Null comes back as null, which string.Format writes as empty.
		/// </summary>
		private static string EscapeSqlValue(string value)
		{
			if (value == null)
			{
				return value;
			}
			return value.Replace("'", "''");
		}
		/// <summary>
		/// Refills m_MarketCodeData with the issues whose PriorMarket equals the selected market
		/// code, clears the search box and hides issues already in the result. The code is also
		/// kept in dataGridViewLeft.Tag.
		/// </summary>
		private void dataGridViewMarket_CurrentCellChanged(object sender, EventArgs e)
		{
			if (this.dataGridViewMarket.SelectedRows.Count == 0)
			{
				return;
			}
			// Until Load assigns the issue table, the handler has nothing to select from and
			// returns.
			if (this.m_AllMarketCode == null)
			{
				return;
			}
			this.dataGridViewLeft.Tag = this.dataGridViewMarket.SelectedRows[0].Cells["MarketCode"].Value;
			DataRow[] drs = this.m_AllMarketCode.Select(string.Format(" PriorMarket='{0}'", this.dataGridViewMarket.SelectedRows[0].Cells["MarketCode"].Value));
			// Rows.Clear keeps the schema. ItemArray can be added as-is because the table is a
			// clone of the source.
			this.m_MarketCodeData.Rows.Clear();
			this.textBoxFilter.Text = "";
			for (int i = 0; i < drs.Length; i++)
			{
				DataRow dr = drs[i];
				this.m_MarketCodeData.Rows.Add(dr.ItemArray);
			}
			// An empty list removes the filter. Otherwise, e.g. list 'A','B', the filter becomes
			// IssueCode not in ('A','B').
			if (this.m_SbResultIssueCodes.Length == 0)
			{
				this.m_MarketCodeData.DefaultView.RowFilter = "";
			}
			else
			{
				this.m_MarketCodeData.DefaultView.RowFilter = string.Format(" IssueCode not in ({0})", this.m_SbResultIssueCodes);
			}
			this.dataGridViewLeft.DataSource = this.m_MarketCodeData.DefaultView;
		}
		/// <summary>
		/// Replaces m_PortfolioItems with the selected portfolio's content, trimming every value.
		/// IssueShortName comes from GetIssueMasterNamePY, and IssueName is left empty.
		/// </summary>
		private void dataGridViewPortfolio_CurrentCellChanged(object sender, EventArgs e)
		{
			if (this.dataGridViewPortfolio.SelectedRows.Count == 0)
			{
				return;
			}
			DataAccess.Data.PortfolioContentTableAccess portfolioContentTableAccess = new DataAccess.Data.PortfolioContentTableAccess();
			DataTable dt = portfolioContentTableAccess.QueryTableSyncDBData(CallBackClass.ClientSession, string.Format(" PortfolioID = '{0}'", EscapeSqlValue(this.dataGridViewPortfolio.SelectedRows[0].Cells["dataGridViewTextBoxColumnPortfolioID"].Value.ToString().Trim())));
			this.m_PortfolioItems.Rows.Clear();
			foreach (DataRow dr in dt.Rows)
			{
				DataRow newRow = this.m_PortfolioItems.NewRow();
				newRow["PortfolioID"] = dr["PortfolioID"].ToString().Trim();
				newRow["ContentNo"] = dr["ContentNo"].ToString().Trim();
				newRow["IssueCode"] = dr["IssueCode"].ToString().Trim();
				newRow["BuySell"] = dr["BuySell"].ToString().Trim();
				newRow["Price"] = dr["Price"].ToString().Trim();
				newRow["Quantity"] = dr["Quantity"].ToString().Trim();
				newRow["MarketCode"] = dr["MarketCode"].ToString().Trim();
				newRow["AccountCode"] = dr["AccountCode"].ToString().Trim();
				newRow["IssueShortName"] = this.GetIssueMasterNamePY(dr["IssueCode"].ToString().Trim());
				this.m_PortfolioItems.Rows.Add(newRow);
			}
			this.dataGridViewPortfolioItmes.DataSource = this.m_PortfolioItems.DefaultView;
		}
		/// <summary>
		/// Changes only what is shown. ContentNo is displayed as the 1-based row position, e.g. the
		/// third row shows 3, whatever value is stored. The market code is shown as its short name,
		/// and the issue name is looked up from the row's IssueCode cell.
		/// </summary>
		private void dataGridViewResult_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.ColumnIndex == this.dataGridViewResult.Columns["ColumnResultContentNo"].Index)
			{
				e.Value = e.RowIndex + 1;
			}
			if (e.ColumnIndex == this.dataGridViewResult.Columns["ColumnResultMarketCode"].Index)
			{
				string marketName = this.GetMarketName(e.Value.ToString().Trim());
				e.Value = marketName;
			}
			if (e.ColumnIndex == this.dataGridViewResult.Columns["ColumnResultIssueName"].Index)
			{
				string codeName = this.GetIssueMasterName(this.dataGridViewResult.Rows[e.RowIndex].Cells["ColumnResultIssueCode"].Value.ToString().Trim());
				e.Value = codeName.Trim();
			}
		}
		/// <summary>
		/// An empty handler stops DataGridView from showing its default error dialog for bad cell
		/// values.
		/// </summary>
		private void dataGridViewResult_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}
		/// <summary>
		/// Skipped while the grid is hidden. ColumnCustomIssueName holds an issue code and is shown
		/// as the name; buttonToRight_Click reads its FormattedValue, so the name stored in the
		/// result comes from this lookup.
		/// </summary>
		private void dataGridViewPortfolioItmes_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (!this.dataGridViewPortfolioItmes.Visible)
			{
				return;
			}
			if (e.ColumnIndex == this.dataGridViewPortfolioItmes.Columns["ColumnCustomIssueName"].Index)
			{
				string codeName = this.GetIssueMasterName(e.Value.ToString().Trim());
				e.Value = codeName;
			}
			if (e.ColumnIndex == this.dataGridViewPortfolioItmes.Columns["ColumnCustomMarketCode"].Index)
			{
				string marketName = this.GetMarketName(e.Value.ToString().Trim());
				e.Value = marketName;
			}
			if (e.ColumnIndex == this.dataGridViewPortfolioItmes.Columns["ColumnCustomBuySell"].Index)
			{
				// Codes other than 1 and 3 are shown unchanged.
				if (e.Value.ToString().Trim() == "1")
				{
					e.Value = "卖";
				}
				else if (e.Value.ToString().Trim() == "3")
				{
					e.Value = "买";
				}
			}
		}
		/// <summary>
		/// Tab 0 shows the market's issues; tabs 1 and 2 share the m_PortfolioItems grid. Any other
		/// index leaves both grids hidden. The selected index also decides which branch the move
		/// buttons take.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.dataGridViewLeft.Visible = false;
			this.dataGridViewPortfolioItmes.Visible = false;
			if (this.tabControl1.SelectedIndex == 0)
			{
				this.dataGridViewLeft.Visible = true;
				this.textBoxPortfolioFilter.Visible = false;
				this.textBoxFilter.Visible = true;
				this.dataGridViewLeft.Dock = DockStyle.Fill;
				return;
			}
			if (this.tabControl1.SelectedIndex == 1 || this.tabControl1.SelectedIndex == 2)
			{
				this.dataGridViewPortfolioItmes.Visible = true;
				this.textBoxPortfolioFilter.Visible = true;
				this.textBoxFilter.Visible = false;
				this.dataGridViewPortfolioItmes.Dock = DockStyle.Fill;
			}
		}
		/// <summary>
		/// Looks up a market code in the cached market table and returns its trimmed short local
		/// name, or "" when there is no match.
		/// </summary>
		private string GetMarketName(string marketCode)
		{
			DataRow[] rows = DataAccess.Data.GetDataTable.DtMarketCode.Select("MarketCode='" + marketCode.Trim() + "'");
			if (rows.Length < 1)
			{
				return "";
			}
			return rows[0]["MarketShortLocalName"].ToString().Trim();
		}
		/// <summary>
		/// Returns the issue's IssueShortLocalName from the cached issue table, or "" when the code
		/// is not found.
		/// </summary>
		private string GetIssueMasterName(string issueCode)
		{
			DataRow[] rows = DataAccess.Data.GetDataTable.DtIssueCode.Select("IssueCode='" + issueCode.Trim() + "'");
			if (rows.Length > 0)
			{
				return rows[0]["IssueShortLocalName"].ToString();
			}
			return "";
		}
		/// <summary>
		/// Same lookup as GetIssueMasterName but returns the IssueShortName column, which the
		/// portfolio items show in their IssueShortName column.
		/// </summary>
		private string GetIssueMasterNamePY(string issueCode)
		{
			DataRow[] rows = DataAccess.Data.GetDataTable.DtIssueCode.Select("IssueCode='" + issueCode.Trim() + "'");
			if (rows.Length > 0)
			{
				return rows[0]["IssueShortName"].ToString();
			}
			return "";
		}
		/// <summary>
		/// Appends one quoted entry to each list, with a comma before it when the list is not
		/// empty, so the three lists grow together. E.g. adding (A, 0, 0) and then (B, P1, 4) gives
		/// codes 'A','B', portfolios '0','P1' and content numbers '0','4'. Duplicates are kept.
		/// </summary>
		private void AddResultIssueCodeStr(string issueCode, string portfolioID, string orderID)
		{
			if (this.m_SbResultIssueCodes.Length > 0)
			{
				this.m_SbResultIssueCodes.Append(",");
			}
			this.m_SbResultIssueCodes.Append(string.Format("'{0}'", issueCode));
			if (this.m_SbResultPortfolioIDs.Length > 0)
			{
				this.m_SbResultPortfolioIDs.Append(",");
			}
			this.m_SbResultPortfolioIDs.Append(string.Format("'{0}'", portfolioID));
			if (this.m_SbResultOrderIDs.Length > 0)
			{
				this.m_SbResultOrderIDs.Append(",");
			}
			this.m_SbResultOrderIDs.Append(string.Format("'{0}'", orderID));
		}
		/// <summary>
		/// Removes the first occurrence of each quoted value, together with one adjoining comma,
		/// from its own list. A value not found leaves its list unchanged.
		/// </summary>
		private void RemoveResultIssueCodeStr(string issueCode, string portfolioID, string orderID)
		{
			issueCode = string.Format("'{0}'", issueCode);
			int indexOfChar = this.m_SbResultIssueCodes.ToString().IndexOf(issueCode);
			// At index 0 the following comma goes too, unless the value is the whole list.
			if (indexOfChar == 0)
			{
				if (this.m_SbResultIssueCodes.Length > issueCode.Length)
				{
					this.m_SbResultIssueCodes.Remove(0, issueCode.Length + 1);
				}
				else
				{
					this.m_SbResultIssueCodes.Remove(0, issueCode.Length);
				}
			}
			else if (indexOfChar > 0)
			{
				// Further in, the preceding comma goes with it, e.g. removing 'B' from 'A','B','C'
				// starts at index 3, removes 4 characters and leaves 'A','C'.
				this.m_SbResultIssueCodes.Remove(indexOfChar - 1, issueCode.Length + 1);
			}
			portfolioID = string.Format("'{0}'", portfolioID);
			indexOfChar = this.m_SbResultPortfolioIDs.ToString().IndexOf(portfolioID);
			if (indexOfChar == 0)
			{
				if (this.m_SbResultPortfolioIDs.Length > portfolioID.Length)
				{
					this.m_SbResultPortfolioIDs.Remove(0, portfolioID.Length + 1);
				}
				else
				{
					this.m_SbResultPortfolioIDs.Remove(0, portfolioID.Length);
				}
			}
			else if (indexOfChar > 0)
			{
				this.m_SbResultPortfolioIDs.Remove(indexOfChar - 1, portfolioID.Length + 1);
			}
			orderID = string.Format("'{0}'", orderID);
			indexOfChar = this.m_SbResultOrderIDs.ToString().IndexOf(orderID);
			if (indexOfChar == 0)
			{
				if (this.m_SbResultOrderIDs.Length > orderID.Length)
				{
					this.m_SbResultOrderIDs.Remove(0, orderID.Length + 1);
					return;
				}
				this.m_SbResultOrderIDs.Remove(0, orderID.Length);
				return;
			}
			else if (indexOfChar > 0)
			{
				this.m_SbResultOrderIDs.Remove(indexOfChar - 1, orderID.Length + 1);
			}
		}
		/// <summary>
		/// Moves the selected result rows back to the source side. Each row's three keys are taken
		/// out of the lists and the matching m_ResultData row is deleted. The active source's
		/// filter is then rebuilt and its search text reapplied.
		/// </summary>
		private void buttonToLeft_Click(object sender, EventArgs e)
		{
			if (this.tabControl1.SelectedIndex == 0)
			{
				if (this.dataGridViewResult.SelectedRows.Count == 0)
				{
					MessageBox.Show("请选择要移除的品种!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				string portfolioID = "0";
				string contentNo = "0";
				foreach (DataGridViewRow dr in this.dataGridViewResult.SelectedRows)
				{
					// Rows from a market have portfolio "0" and were registered with content
					// number "0", so the same "0" must be used to find them again in New mode.
					portfolioID = dr.Cells["ColumnResultPortfolioID"].Value.ToString().Trim();
					contentNo = "0";
					// In Edit mode, and for rows taken from a portfolio, result rows carry real
					// content numbers.
					if (this.ActionType == StrategyManagerActionType.Edit || portfolioID != "0")
					{
						contentNo = dr.Cells["ColumnResultContentNo"].Value.ToString().Trim();
					}
					this.RemoveResultIssueCodeStr(dr.Cells["ColumnResultIssueCode"].Value.ToString().Trim(), portfolioID, contentNo);
					this.DeleteResultRow(dr.Cells["ColumnResultIssueCode"].Value.ToString().Trim(), portfolioID, contentNo);
				}
				// Rebinding shows the result table after the deletions.
				this.dataGridViewResult.DataSource = this.m_ResultData;
				if (this.m_SbResultIssueCodes.Length == 0)
				{
					this.m_MarketCodeData.DefaultView.RowFilter = "";
				}
				else
				{
					this.m_MarketCodeData.DefaultView.RowFilter = string.Format(" IssueCode not in ({0})", this.m_SbResultIssueCodes);
				}
				this.dataGridViewLeft.DataSource = this.m_MarketCodeData.DefaultView;
				// The base filter was just replaced, so the search clause has to be appended
				// again.
				if (this.textBoxFilter.Text.Trim() != "")
				{
					this.textBoxFilter_TextChanged(null, null);
					return;
				}
			}
			else
			{
				if (this.dataGridViewResult.SelectedRows.Count == 0)
				{
					MessageBox.Show("请选择要移除的品种!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				foreach (DataGridViewRow dr in this.dataGridViewResult.SelectedRows)
				{
					// This branch keys the removal on the ColumnResultContentOldNo cell instead of
					// ColumnResultContentNo.
					this.RemoveResultIssueCodeStr(dr.Cells["ColumnResultIssueCode"].Value.ToString().Trim(), dr.Cells["ColumnResultPortfolioID"].Value.ToString().Trim(), dr.Cells["ColumnResultContentOldNo"].Value.ToString().Trim());
					this.DeleteResultRow(dr.Cells["ColumnResultIssueCode"].Value.ToString().Trim(), dr.Cells["ColumnResultPortfolioID"].Value.ToString().Trim(), dr.Cells["ColumnResultContentOldNo"].Value.ToString().Trim());
				}
				this.dataGridViewResult.DataSource = this.m_ResultData;
				if (this.m_SbResultIssueCodes.Length == 0)
				{
					this.m_PortfolioItems.DefaultView.RowFilter = "";
				}
				else
				{
					// A portfolio item is hidden only when its issue code, content number and
					// portfolio ID each appear somewhere in their lists. E.g. lists 'A', '4' and
					// 'P1' hide the item (P1, A, 4) but still show (P1, A, 5).
					this.m_PortfolioItems.DefaultView.RowFilter = string.Format(" IssueCode not in ({0}) or ContentNo not in ({1}) or PortfolioID not in ({2})", this.m_SbResultIssueCodes, this.m_SbResultOrderIDs, this.m_SbResultPortfolioIDs);
				}
				this.dataGridViewPortfolioItmes.DataSource = this.m_PortfolioItems.DefaultView;
				if (this.textBoxPortfolioFilter.Text.Trim() != "")
				{
					this.textBoxPortfolioFilter_TextChanged(null, null);
				}
			}
		}
		/// <summary>
		/// Empties the result table and all three lists, then clears the filters of both sources
		/// and reapplies any search text.
		/// </summary>
		private void buttonAllToLeft_Click(object sender, EventArgs e)
		{
			this.m_ResultData.Rows.Clear();
			this.dataGridViewResult.DataSource = this.m_ResultData.DefaultView;
			this.m_SbResultIssueCodes.Remove(0, this.m_SbResultIssueCodes.Length);
			this.m_SbResultOrderIDs.Remove(0, this.m_SbResultOrderIDs.Length);
			this.m_SbResultPortfolioIDs.Remove(0, this.m_SbResultPortfolioIDs.Length);
			if (this.tabControl1.SelectedIndex == 0)
			{
				// The list was just emptied, so its text is empty and this clears the filter.
				this.m_MarketCodeData.DefaultView.RowFilter = this.m_SbResultIssueCodes.ToString();
				this.m_PortfolioItems.DefaultView.RowFilter = "";
				if (this.textBoxPortfolioFilter.Text.Trim() != "")
				{
					this.textBoxPortfolioFilter_TextChanged(null, null);
				}
				this.dataGridViewLeft.DataSource = this.m_MarketCodeData.DefaultView;
				if (this.textBoxFilter.Text.Trim() != "")
				{
					this.textBoxFilter_TextChanged(null, null);
					return;
				}
			}
			else
			{
				this.m_PortfolioItems.DefaultView.RowFilter = this.m_SbResultIssueCodes.ToString();
				this.m_MarketCodeData.DefaultView.RowFilter = "";
				if (this.textBoxFilter.Text.Trim() != "")
				{
					this.textBoxFilter_TextChanged(null, null);
				}
				this.dataGridViewPortfolioItmes.DataSource = this.m_PortfolioItems.DefaultView;
				if (this.textBoxPortfolioFilter.Text.Trim() != "")
				{
					this.textBoxPortfolioFilter_TextChanged(null, null);
				}
			}
		}
		/// <summary>
		/// Adds the selected source rows to the result. Market issues get portfolio "0", content
		/// "0", no buy/sell, price "0.00", quantity "0", the selected market and no account.
		/// Portfolio items keep their own values. The filter then hides what was added.
		/// </summary>
		private void buttonToRight_Click(object sender, EventArgs e)
		{
			if (this.tabControl1.SelectedIndex == 0)
			{
				if (this.dataGridViewLeft.SelectedRows.Count == 0)
				{
					MessageBox.Show("请选择要添加的品种!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				foreach (DataGridViewRow dr in this.dataGridViewLeft.SelectedRows)
				{
					this.AddResultIssueCodeStr(dr.Cells["ColumnMarketIssueCode"].Value.ToString().Trim(), "0", "0");
					this.AddResultRow("0", dr.Cells["ColumnMarketIssueCode"].Value.ToString().Trim(), dr.Cells["ColumnMarketIssueShortLocalName"].Value.ToString().Trim(), "0", "", "0.00", "0", this.dataGridViewMarket.SelectedRows[0].Cells["MarketCode"].Value.ToString().Trim(), "");
				}
				if (this.m_SbResultIssueCodes.Length == 0)
				{
					this.m_MarketCodeData.DefaultView.RowFilter = "";
				}
				else
				{
					this.m_MarketCodeData.DefaultView.RowFilter = string.Format(" IssueCode not in ({0})", this.m_SbResultIssueCodes);
				}
				this.dataGridViewLeft.DataSource = this.m_MarketCodeData.DefaultView;
				if (this.textBoxFilter.Text.Trim() != "")
				{
					this.textBoxFilter_TextChanged(null, null);
					return;
				}
			}
			else
			{
				if (this.dataGridViewPortfolioItmes.SelectedRows.Count == 0)
				{
					MessageBox.Show("请选择要添加的品种!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				foreach (DataGridViewRow dr in this.dataGridViewPortfolioItmes.SelectedRows)
				{
					this.AddResultIssueCodeStr(dr.Cells["ColumnCustomIssueCode"].Value.ToString().Trim(), dr.Cells["ColumnCustomPortfolioID"].Value.ToString().Trim(), dr.Cells["ColumnCustomContentNo"].Value.ToString().Trim());
					this.AddResultRow(dr.Cells["ColumnCustomPortfolioID"].Value.ToString().Trim(), dr.Cells["ColumnCustomIssueCode"].Value.ToString().Trim(), dr.Cells["ColumnCustomIssueName"].FormattedValue.ToString().Trim(), dr.Cells["ColumnCustomContentNo"].Value.ToString().Trim(), dr.Cells["ColumnCustomBuySell"].Value.ToString().Trim(), dr.Cells["ColumnCustomPrice"].Value.ToString().Trim(), dr.Cells["ColumnCustomQuantity"].Value.ToString().Trim(), dr.Cells["ColumnCustomMarketCode"].Value.ToString().Trim(), dr.Cells["ColumnCustomAccountCode"].Value.ToString().Trim());
				}
				if (this.m_SbResultIssueCodes.Length == 0)
				{
					this.m_PortfolioItems.DefaultView.RowFilter = "";
				}
				else
				{
					this.m_PortfolioItems.DefaultView.RowFilter = string.Format(" IssueCode not in ({0}) or ContentNo not in ({1}) or PortfolioID not in ({2})", this.m_SbResultIssueCodes, this.m_SbResultOrderIDs, this.m_SbResultPortfolioIDs);
				}
				this.dataGridViewPortfolioItmes.DataSource = this.m_PortfolioItems.DefaultView;
				if (this.textBoxPortfolioFilter.Text.Trim() != "")
				{
					this.textBoxPortfolioFilter_TextChanged(null, null);
				}
			}
		}
		/// <summary>
		/// Works like buttonToRight_Click on every row the left grid currently shows, so rows
		/// hidden by the filter or the search text are not added.
		/// </summary>
		private void buttonAllToRight_Click(object sender, EventArgs e)
		{
			if (this.tabControl1.SelectedIndex == 0)
			{
				if (this.dataGridViewLeft.Rows.Count == 0)
				{
					// With nothing shown, the filter "1=2" matches no row, so the grid stays
					// empty.
					this.m_MarketCodeData.DefaultView.RowFilter = "1=2";
					this.dataGridViewLeft.DataSource = this.m_MarketCodeData.DefaultView;
					return;
				}
				foreach (DataGridViewRow dr in this.dataGridViewLeft.Rows)
				{
					this.AddResultIssueCodeStr(dr.Cells["ColumnMarketIssueCode"].Value.ToString().Trim(), "0", "0");
					this.AddResultRow("0", dr.Cells["ColumnMarketIssueCode"].Value.ToString().Trim(), dr.Cells["ColumnMarketIssueShortLocalName"].Value.ToString().Trim(), "0", "", "0.00", "0", this.dataGridViewMarket.SelectedRows[0].Cells["MarketCode"].Value.ToString().Trim(), "");
				}
				// At least one row was added above, so the list is never empty here.
				this.m_MarketCodeData.DefaultView.RowFilter = string.Format(" IssueCode not in ({0})", this.m_SbResultIssueCodes);
				this.dataGridViewLeft.DataSource = this.m_MarketCodeData.DefaultView;
				if (this.textBoxFilter.Text.Trim() != "")
				{
					this.textBoxFilter_TextChanged(null, null);
					return;
				}
			}
			else
			{
				if (this.dataGridViewPortfolioItmes.Rows.Count == 0)
				{
					this.m_PortfolioItems.DefaultView.RowFilter = "1=2";
					this.dataGridViewPortfolioItmes.DataSource = this.m_PortfolioItems.DefaultView;
					return;
				}
				foreach (DataGridViewRow dr in this.dataGridViewPortfolioItmes.Rows)
				{
					this.AddResultIssueCodeStr(dr.Cells["ColumnCustomIssueCode"].Value.ToString().Trim(), dr.Cells["ColumnCustomPortfolioID"].Value.ToString().Trim(), dr.Cells["ColumnCustomContentNo"].Value.ToString().Trim());
					this.AddResultRow(dr.Cells["ColumnCustomPortfolioID"].Value.ToString().Trim(), dr.Cells["ColumnCustomIssueCode"].Value.ToString().Trim(), dr.Cells["ColumnCustomIssueName"].FormattedValue.ToString().Trim(), dr.Cells["ColumnCustomContentNo"].Value.ToString().Trim(), dr.Cells["ColumnCustomBuySell"].Value.ToString().Trim(), dr.Cells["ColumnCustomPrice"].Value.ToString().Trim(), dr.Cells["ColumnCustomQuantity"].Value.ToString().Trim(), dr.Cells["ColumnCustomMarketCode"].Value.ToString().Trim(), dr.Cells["ColumnCustomAccountCode"].Value.ToString().Trim());
				}
				if (this.m_SbResultIssueCodes.Length == 0)
				{
					this.m_PortfolioItems.DefaultView.RowFilter = "";
				}
				else
				{
					this.m_PortfolioItems.DefaultView.RowFilter = string.Format(" IssueCode not in ({0}) or ContentNo not in ({1}) or PortfolioID not in ({2})", this.m_SbResultIssueCodes, this.m_SbResultOrderIDs, this.m_SbResultPortfolioIDs);
				}
				this.dataGridViewPortfolioItmes.DataSource = this.m_PortfolioItems.DefaultView;
				if (this.textBoxPortfolioFilter.Text.Trim() != "")
				{
					this.textBoxPortfolioFilter_TextChanged(null, null);
				}
			}
		}
		/// <summary>
		/// Adds one row to m_ResultData with the given values as text and rebinds the result grid
		/// to its DefaultView.
		/// </summary>
		private void AddResultRow(string PortfolioID, string IssueCode, string IssueName, string ContentNo, string BuySell, string Price, string Quantity, string MarketCode, string AccountCode)
		{
			DataRow dr = this.m_ResultData.NewRow();
			dr["PortfolioID"] = PortfolioID;
			dr["IssueCode"] = IssueCode;
			dr["IssueShortLocalName"] = IssueName;
			dr["ContentNo"] = ContentNo;
			dr["IssueShortLocalName"] = IssueName;
			dr["BuySell"] = BuySell;
			dr["Price"] = Price;
			dr["Quantity"] = Quantity;
			dr["MarketCode"] = MarketCode;
			dr["AccountCode"] = AccountCode;
			this.m_ResultData.Rows.Add(dr);
			this.dataGridViewResult.DataSource = this.m_ResultData.DefaultView;
		}
		/// <summary>
		/// Removes only the first row matching all three keys; if no row matches, nothing changes.
		/// </summary>
		private void DeleteResultRow(string IssueCode, string PortfolioID, string ContentNo)
		{
			DataRow[] drs = this.m_ResultData.Select(string.Format("IssueCode='{0}' AND PortfolioID='{1}' AND ContentNo='{2}'", IssueCode, PortfolioID, ContentNo));
			if (drs.Length > 0)
			{
				this.m_ResultData.Rows.Remove(drs[0]);
			}
		}
		private void buttonGetCSVFilePath_Click(object sender, EventArgs e)
		{
			this.openFileDialog1.FileName = "";
			this.openFileDialog1.Filter = "CSV files (*.CSV)|*.CSV";
			// If the dialog is cancelled, the path already in the text box is still checked and,
			// if the file exists, imported again.
			if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				this.textBoxSCVFilePath.Text = this.openFileDialog1.FileName;
			}
			if (!System.IO.File.Exists(this.textBoxSCVFilePath.Text.Trim()))
			{
				MessageBox.Show("该文件不存在!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			this.GetCSVFile();
		}
		/// <summary>
		/// Reads the CSV through NewImportDialog, passing a template row from m_ResultData that
		/// carries the current portfolio ID. The issue market and product caches are filled first.
		/// The rows replace m_PortfolioItems, with IssueShortName and IssueName left empty.
		/// </summary>
		private void GetCSVFile()
		{
			NewImportDialog importDialog = new NewImportDialog(ImportType.Custom);
			importDialog.Dr = this.m_ResultData.NewRow();
			importDialog.Dr["PortfolioID"] = this.m_portfolioID;
			if (DataAccess.Data.GetDataTable.DtIssueMarket == null)
			{
				DataAccess.Data.GetDataTable.GetIssueMarketTableData(CallBackClass.IsGetLocalData);
			}
			if (DataAccess.Data.GetDataTable.DtProductMaster == null)
			{
				DataAccess.Data.GetDataTable.GetProductMasterData(CallBackClass.IsGetLocalData);
			}
			DataTable table = importDialog.GetCustomDataFromCsv(this.textBoxSCVFilePath.Text.Trim());
			this.m_PortfolioItems.Rows.Clear();
			string buySell = "-";
			foreach (DataRow dr in table.Rows)
			{
				DataRow newRow = this.m_PortfolioItems.NewRow();
				newRow["PortfolioID"] = dr["PortfolioID"];
				newRow["IssueCode"] = dr["IssueCode"];
				newRow["ContentNo"] = dr["ContentNo"];
				// The sell label becomes "1"; any other text, including an empty one, becomes "3".
				// The initial "-" never reaches a row.
				if (dr["BuySell"].ToString() == "卖")
				{
					buySell = "1";
				}
				else
				{
					buySell = "3";
				}
				newRow["BuySell"] = buySell;
				newRow["Price"] = dr["Price"];
				newRow["Quantity"] = dr["Quantity"];
				newRow["MarketCode"] = dr["MarketCode"];
				newRow["AccountCode"] = dr["AccountCode"];
				this.m_PortfolioItems.Rows.Add(newRow);
			}
			this.dataGridViewPortfolioItmes.DataSource = this.m_PortfolioItems.DefaultView;
		}
		/// <summary>
		/// Removes the previous search clause from the left view's filter and appends a new one.
		/// E.g. base " IssueCode not in ('A')" with text "ab" gives " IssueCode not in ('A') AND
		/// (IssueShortName like 'ab%' OR IssueCode like 'ab%')".
		/// </summary>
		private void textBoxFilter_TextChanged(object sender, EventArgs e)
		{
			DataView dataView = this.dataGridViewLeft.DataSource as DataView;
			if (dataView.RowFilter.Length > 0)
			{
				if (dataView.RowFilter.IndexOf("AND (IssueShortName") != -1)
				{
					// Cuts the filter from "AND (" onwards, leaving the base filter plus a
					// trailing space.
					dataView.RowFilter = dataView.RowFilter.Remove(dataView.RowFilter.IndexOf("AND (IssueShortName"));
				}
				// With an empty base, the clause has no "AND" prefix, so this second check removes
				// it from its opening bracket.
				if (dataView.RowFilter.IndexOf("(IssueShortName") != -1)
				{
					dataView.RowFilter = dataView.RowFilter.Remove(dataView.RowFilter.IndexOf("(IssueShortName"));
				}
			}
			if (this.textBoxFilter.Text.Trim() != "")
			{
				// The text is trimmed, lower-cased and has its quotes doubled. " AND " is added
				// only when a base filter remains.
				this.m_leftFilter = string.Format("{1}(IssueShortName like '{0}%' OR IssueCode like '{0}%')", this.textBoxFilter.Text.Trim().ToLower().Replace("'", "''"), (dataView.RowFilter.Trim() == "") ? "" : " AND ");
			}
			else
			{
				this.m_leftFilter = "";
			}
			dataView.RowFilter += this.m_leftFilter;
			this.m_leftFilter = "";
		}
	}
}
