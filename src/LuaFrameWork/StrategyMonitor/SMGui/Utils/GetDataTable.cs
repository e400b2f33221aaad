/*
 * Builds empty DataTable layouts with fixed column names and types for callers to fill and bind,
 * plus three prefilled choice lists, one of them read from ClientConfig.xml. Seven static fields
 * act as process-wide caches behind plain get/set properties; in the shown code only the
 * issue-market cache is loaded by a method here, and the others change through their setters. Each
 * table's sync mark is a TimeStamp attribute in DTSDynamicConfig.xml under the DB directory.
 * GetLastTimeStamp creates that file when it is missing and adds an element for an unknown table,
 * while SetLastTimeStamp finds the latest row time through Str2DateTime and writes it only into an
 * element that already exists. A table's mark is therefore stored only if it is one of the six
 * seeded tables or GetLastTimeStamp has run for it at least once. The remaining helpers re-encode
 * strings to UTF-8 and empty the local DB folder.
 */
using System;
using System.Data;
using LuaFrameWork;
using StrategyMonitor.SMGui.CustomerControls;
using Newtonsoft.Json;
using System.IO;
using System.Xml;
using System.Text;
using System.Windows.Forms;

namespace StrategyMonitor.SMGui.Utils
{
    /// <summary>
    /// Factory for the empty DataTable layouts used across the client. It also holds a few static
    /// caches and helpers for the local sync-time file. Column names and types here must match what
    /// the data access classes fill in and what grids bind to by name.
    /// </summary>
    public class GetDataTable
    {
        /// <summary>
        /// The static caches are shared by the whole process and start out null until a caller
        /// assigns or loads them.
        /// </summary>
        static DataTable m_BAMapKeyInfo;
        static DataTable m_ProductInfo;
        static DataTable m_MarketCodeInfo;
        static DataTable m_UnderlyingIssueTypeInfo;
        /// <summary>
        /// Holds only what a caller stores through DtProductMaster; GetProductMaster below neither
        /// reads nor fills it.
        /// </summary>
        static DataTable m_dtProductMaster;
        static DataTable m_dtIndexHeadData;
        /// <summary>
        /// Written by GetIssueMarketTableData and by the DtIssueMarket setter, so whichever of the
        /// two runs last decides what every reader in the process sees.
        /// </summary>
        static DataTable m_dtIssueMarket;

        #region 公共表格数据
        /// <summary>
        /// The property hands out the cached reference itself, not a copy, so any caller that adds
        /// or removes rows changes the table for every other caller; it stays null until something
        /// assigns it.
        /// </summary>
        public static DataTable BAMapKeyInfo
        {
            get { return m_BAMapKeyInfo; }
            set { m_BAMapKeyInfo = value; }
        }
        //仪表盘Key
        public static DataTable GetBAMapKeyInfo()
        {           
            // Columns added without a type default to string.
            DataTable dt = new DataTable();
            dt.Columns.Add("KeyID");
            dt.Columns.Add("KeyName");
            // Each call returns a new, empty table and never touches the BAMapKeyInfo cache, so a
            // caller that wants the layout cached must assign the result to the property itself.
            return dt;
        }
        /// <summary>
        /// Same plain pass-through as BAMapKeyInfo, with the same shared-reference behaviour.
        /// </summary>
        public static DataTable ProductInfo
        {
            get { return m_ProductInfo; }
            set { m_ProductInfo = value; }
        }
        //产品Key
        public static DataTable GetProductInfo()
        {           
            // Unnamed like the other key-list layouts here, so several of them can be added to one
            // DataSet without a name clash, since the DataSet gives each one its own default name.
            DataTable dt = new DataTable();
            dt.Columns.Add("ProductCode");
            dt.Columns.Add("ProductName");
            return dt;
        }
        /// <summary>
        /// Plain pass-through over the market cache; reading it before anything is assigned yields
        /// null.
        /// </summary>
        public static DataTable MarketCodeInfo
        {
            get { return m_MarketCodeInfo; }
            set { m_MarketCodeInfo = value; }
        }
        //交易市场Key
        public static DataTable GetMarketCodeInfo()
        {   
            DataTable dt = new DataTable();
            dt.Columns.Add("MarketCode");
            dt.Columns.Add("MarketName");
            return dt;
        }

        //算法数据表GetDTSEventFieldListTable
        public static DataTable GetDTSEventFieldListTable()
        {
            // Uses the same table name as GetDTSEventFieldTable, but this layout has nine untyped
            // string columns, including Size, NullAllowed and IsKey, where the other has four
            // typed string columns.
            DataTable dt = new DataTable("DTSEventFieldTable");
            dt.Columns.Add("StrategyID");
            dt.Columns.Add("SVNVersion");
            dt.Columns.Add("EventID");
            dt.Columns.Add("FieldName");
            dt.Columns.Add("FieldType");
            dt.Columns.Add("Size");
            dt.Columns.Add("NullAllowed");
            dt.Columns.Add("IsKey");
            dt.Columns.Add("Description");
            return dt;
        }
        //标的证券类型
        public static DataTable UnderlyingIssueTypeInfo
        {
            // Plain pass-through; like the other caches it starts out null.
            get { return m_UnderlyingIssueTypeInfo; }
            set { m_UnderlyingIssueTypeInfo = value; }
        }
        public static DataTable GetUnderlyingIssueTypeInfo() 
        {     
            // Two untyped columns, so both code and name are stored as strings, whatever the
            // source type.
            DataTable dt = new DataTable();
            dt.Columns.Add("UnderlyingIssueTypeCode");
            dt.Columns.Add("UnderlyingIssueTypeName");
            return dt;            
        }

        public static DataTable GetDelegateDTInfo()
        {
            // Every delegate column, Numbers and Price included, is an untyped string column, so
            // numbers are stored as text and a DataView sort on them orders "10" before "9".
            DataTable dt = new DataTable();
            dt.Columns.Add("DelegateID");
            dt.Columns.Add("Code");
            dt.Columns.Add("DelegateName");
            dt.Columns.Add("Market");
            dt.Columns.Add("Numbers");
            dt.Columns.Add("Sale");
            dt.Columns.Add("Price");
            return dt;
        }
        #endregion

        #region table of portfolio 
        /// <summary>
        /// Typed columns reject values that cannot convert to the column type, for example
        /// non-numeric text in PageID.
        /// </summary>
        public static DataTable GetPortfolioPageTable()
        {
            DataTable dt = new DataTable("PortfolioPageTable");
            // System.Type.GetType with a full core type name such as "System.Int32" returns the
            // same Type as typeof(int), so this column accepts only values that convert to Int32.
            dt.Columns.Add("PageID", System.Type.GetType("System.Int32"));
            dt.Columns.Add("PageName", System.Type.GetType("System.String"));
            dt.Columns.Add("UserID", System.Type.GetType("System.String"));
            dt.Columns.Add("PageOrder", System.Type.GetType("System.Int32"));
            return dt;
        }

        public static DataTable GetPortfolioMaxPageID()
        {
            // Single Int32 column named PageID in a table named PortfolioMaxPageID; it uses the
            // same type as the PageID column of the page layout.
            DataTable dt = new DataTable("PortfolioMaxPageID");
            dt.Columns.Add("PageID", System.Type.GetType("System.Int32"));
            return dt;
        }
        //品种的现货代码
        public static DataTable GetIssueMasterTable()
        {
            // Holds only IssueCode; GetIssueMaster builds a wider layout under the same
            // IssueMasterTable name.
            System.Data.DataTable dtTemp = new System.Data.DataTable("IssueMasterTable");
            dtTemp.Columns.Add("IssueCode", System.Type.GetType("System.String"));
            return dtTemp;
        }
        public static DataTable GetPortfolioTable()
        {
            System.Data.DataTable dtTemp = new System.Data.DataTable("PortfolioTable");
            // PageID is Int32 to match GetPortfolioPageTable, and a DataRelation between two
            // tables requires the related columns to have the same type.
            dtTemp.Columns.Add("PortfolioID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("PageID", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("PortfolioCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("PortfolioDescription", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("PortfolioType", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("InventoryID", System.Type.GetType("System.String"));
            // Correlation is Single here, while the inventory header layout uses Double for the
            // same name.
            dtTemp.Columns.Add("Correlation", System.Type.GetType("System.Single"));
            return dtTemp;
        }

        public static DataTable GetShortcutStragegyTable()
        {
            // All five columns are strings, SVNVersion included, as in the other strategy layouts
            // in this class.
            System.Data.DataTable dtTemp = new System.Data.DataTable("ShortcutStrategyTable");
            dtTemp.Columns.Add("PortfolioID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("PortfolioCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("StrategyID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("StrategyName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("SVNVersion", System.Type.GetType("System.String"));
            
            return dtTemp;
        }

        public static DataTable GetUserClientAccountTable()
        {
            // Every column is a string, AvailableFund and both BasePrice columns included, so any
            // arithmetic on these amounts needs an explicit parse first.
            System.Data.DataTable dtTemp = new System.Data.DataTable("UserClientAccountTable");
            dtTemp.Columns.Add("ClientID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("AccountCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("InvestorID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ClientName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ReserveString", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("StockAccountSH", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("StockAccountSZ", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("BasePriceLastPL", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("BasePricePL", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("AvailableFund", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Password", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("OvernightDate", System.Type.GetType("System.String"));
            return dtTemp;
        }
        #endregion

        #region table of InventoryHeader
        public static DataTable GetInventoryHeaderTable()
        {
            // A five-column subset of GetInventoryHeaderAll with the same names and types for
            // every shared column, so ImportRow, which matches columns by name, can copy rows from
            // the wider table into this one.
            System.Data.DataTable dtTemp = new System.Data.DataTable("InventoryHeaderTable");
            dtTemp.Columns.Add("InventoryModelID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ModelCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ModelType", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("BaseIndexCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ModelDescription", System.Type.GetType("System.String"));

            return dtTemp;
        }
        #endregion

        #region table of PortfolioContent
        public static DataTable GetPortfolioContentTable()
        {
            // Table name repeated in the current and export layouts, so only one of the three can
            // sit in a DataSet at a time; DataSet table names must be unique.
            System.Data.DataTable dtTemp = new System.Data.DataTable("PortfolioContentTable");
            dtTemp.Columns.Add("PortfolioID", System.Type.GetType("System.String"));
            // ContentNo and Quantity are Int32 while Price stays a string, so a price keeps
            // whatever text form it arrives in, but a quantity must convert to a whole number.
            dtTemp.Columns.Add("ContentNo", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("IssueCode", System.Type.GetType("System.String"));

            dtTemp.Columns.Add("BuySell", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Price", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Quantity", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("MarketCode", System.Type.GetType("System.String"));

            dtTemp.Columns.Add("AccountCode", System.Type.GetType("System.String"));

            return dtTemp;
        }
        public static DataTable GetCurrentPortfolioContentTable()
        {
            // Same columns as GetPortfolioContentTable plus IssueShortLocalName, in a different
            // order; the order matters only to code that reads columns by position.
            System.Data.DataTable dtTemp = new System.Data.DataTable("PortfolioContentTable");
            dtTemp.Columns.Add("PortfolioID", System.Type.GetType("System.String"));

            dtTemp.Columns.Add("IssueCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("IssueShortLocalName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ContentNo", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("BuySell", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Price", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Quantity", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("MarketCode", System.Type.GetType("System.String"));

            dtTemp.Columns.Add("AccountCode", System.Type.GetType("System.String"));

            return dtTemp;

        }
        public static DataTable GetExportPortfolioContentTable()
        {
            // Adds the display columns MarketName and Type; here Quantity stays Int32, unlike the
            // inventory export layout.
            System.Data.DataTable dtTemp = new System.Data.DataTable("PortfolioContentTable");

            dtTemp.Columns.Add("PortfolioID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ContentNo", System.Type.GetType("System.Int32"));

            dtTemp.Columns.Add("IssueCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("IssueShortLocalName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("MarketCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("MarketName", System.Type.GetType("System.String"));

            dtTemp.Columns.Add("Type", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Quantity", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("BuySell", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Price", System.Type.GetType("System.String"));

            dtTemp.Columns.Add("AccountCode", System.Type.GetType("System.String"));

            return dtTemp;
        }
        #endregion
        #region table of InventoryOrder
        public static DataTable GetInventoryOrderTable()
        {
            // Same shape as GetPortfolioContentTable, keyed by InventoryModelID and
            // InventoryOrderNo in place of PortfolioID and ContentNo.
            System.Data.DataTable dtTemp = new System.Data.DataTable("InventoryOrderTable");
            dtTemp.Columns.Add("InventoryModelID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("InventoryOrderNo", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("IssueCode", System.Type.GetType("System.String"));
            
            dtTemp.Columns.Add("BuySell", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Price", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Quantity", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("MarketCode", System.Type.GetType("System.String"));
            
            dtTemp.Columns.Add("AccountCode", System.Type.GetType("System.String"));
            return dtTemp;
        }
        
        public static DataTable GetExportInventoryOrderTable()
        {
            // Has no InventoryModelID column, so a row in this layout carries no link back to its
            // model; it adds Name, MarketName and Type for display.
            System.Data.DataTable dtTemp = new System.Data.DataTable("InventoryOrderTable");
            dtTemp.Columns.Add("InventoryOrderNo", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("IssueCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Name", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("MarketCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("MarketName", System.Type.GetType("System.String"));

            dtTemp.Columns.Add("Type", System.Type.GetType("System.String"));
            // Quantity is a string in this export layout but Int32 in GetInventoryOrderTable, so
            // exported rows may hold text.
            dtTemp.Columns.Add("Quantity", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("BuySell", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Price", System.Type.GetType("System.String"));

            dtTemp.Columns.Add("AccountCode", System.Type.GetType("System.String"));
            return dtTemp;
        }
        #endregion
        #region table of IssueMarket
        public static DataTable GetIssueMarketTable()
        {
            // A subset of GetIssueMarketAll with matching types for the shared columns; EvenLot is
            // Int32 in both, and TimeStamp is text.
            System.Data.DataTable dtTemp = new System.Data.DataTable("IssueMarketTable");
            dtTemp.Columns.Add("IssueCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("MarketCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("MarketSystemCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("EvenLot", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("TimeStamp", System.Type.GetType("System.String"));
            return dtTemp;
        }
        #endregion
        #region table of MarketCode
        public static DataTable GetMarketCodeTable()
        {
            // Every column is a string; TimeStamp is text, which SetLastTimeStamp reads with
            // ToString and parses through Str2DateTime.
            System.Data.DataTable dtTemp = new System.Data.DataTable("MarketCodeTable");
            dtTemp.Columns.Add("MarketCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("MarketAbbrName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("MarketAbbrLocalName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("MarketShortName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("MarketShortLocalName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("MarketLongName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("MarketLongLocalName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("TimeStamp", System.Type.GetType("System.String"));
            
            return dtTemp;
        }
        #endregion

        #region table of UserTable
        public static DataTable GetUserTable()
        {
            // Four string columns under the name UserTable; UserID here is text, the form the
            // client tables also use.
            System.Data.DataTable dtTemp = new System.Data.DataTable("UserTable");
            dtTemp.Columns.Add("UserID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("UserName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Password", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("UserType", System.Type.GetType("System.String"));
            return dtTemp;
        }
        #endregion

        #region table of UserState
        public static DataTable GetUserStateTable()
        {
            System.Data.DataTable dtTemp = new System.Data.DataTable("UserStateTable");
            // UserID is Int32 in this layout, while the other user tables keep it as a string.
            dtTemp.Columns.Add("UserID", System.Type.GetType("System.Int32"));
            // Each state column is Int32, so stored state codes must be whole numbers; ConfirmTime
            // is DateTime and also accepts DBNull, because AllowDBNull defaults to true.
            dtTemp.Columns.Add("PasswordState", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("LoginState", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("FaildCount", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("Confirmer", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("ConfirmTime", System.Type.GetType("System.DateTime"));
            dtTemp.Columns.Add("USBKey", System.Type.GetType("System.String"));
            return dtTemp;
        }
        #endregion

        #region table of UserClientTable
        public static DataTable GetUserClientTable()
        {
            // A two-column link from user to client; GetUserClientID reads the ClientID field from
            // query rows that carry these names.
            DataTable dtTemp = new DataTable("UserClientTable");
            dtTemp.Columns.Add("UserID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ClientID", System.Type.GetType("System.String"));
            return dtTemp;
        }
        #endregion

        #region table of 界面上UserViewStrategyHistory表
        public static DataTable GetUserViewStrategyHistoryTable()
        {
            // Uses VersionID where the other strategy layouts use SVNVersion; since columns are
            // matched by name, rows will not map between them without renaming.
            DataTable dtTemp = new DataTable("UserViewStrategyHistoryTable");
            dtTemp.Columns.Add("StrategyID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("VersionID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("UserID", System.Type.GetType("System.String"));

            return dtTemp;
        }
        #endregion

        #region table of UserFastTransationTable
        public static DataTable GetUserFastTransationTable() 
        {
            // PageID is a string here although GetPortfolioPageTable types it as Int32, so
            // matching the two needs a conversion on one side.
            DataTable dtTemp = new System.Data.DataTable("UserFastTransationTable");
            dtTemp.Columns.Add("UserID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("PageName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("PageID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("PortfolioID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("StrategyID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("StrategyName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("SVNVersion", System.Type.GetType("System.String"));
            return dtTemp;
        }

        #endregion

        #region table of DT.IndexHeader
        public static DataTable GetIndexTable()
        {
            // Named IndexTable, and its TimeStamp is text like the other synced layouts.
            System.Data.DataTable dtTemp = new System.Data.DataTable("IndexTable");
            dtTemp.Columns.Add("IndexCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("IndexShortLocalName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("TimeStamp", System.Type.GetType("System.String"));

            return dtTemp;
        }
        #endregion

        public static DataTable GetIssueMaster()
        {
            // Shares the name IssueMasterTable with GetIssueMasterTable; that name is also one of
            // the elements CreateDTSDynamicConfig seeds in the sync file.
            System.Data.DataTable dtTemp = new System.Data.DataTable("IssueMasterTable");
            dtTemp.Columns.Add("IssueCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("IssueShortLocalName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("IssueShortName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ProductCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("PriorMarket", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("UnderlyingAssetCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("TimeStamp", System.Type.GetType("System.String"));
            return dtTemp;
        }

        #region table of DT.IssueMaster
        public static DataTable GetIssueMasterAll()
        {
            // The _All suffix lets this sit beside IssueMasterTable in one DataSet; setting text
            // that will not convert into one of its Double or Int32 columns throws an
            // ArgumentException at the moment of assignment.
            System.Data.DataTable dtTemp = new System.Data.DataTable("IssueMasterTable_All");
            dtTemp.Columns.Add("IssueCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("IssueShortName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("IssueShortLocalName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("IssueLongName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("IssueLongLocalName", System.Type.GetType("System.String"));
            
            dtTemp.Columns.Add("ProductCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Currency", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("MarketSectorCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("PriorMarket", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("UnderlyingAssetCode", System.Type.GetType("System.String"));
            
            dtTemp.Columns.Add("PutCall", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ContractMonth", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("OtherContractMonth", System.Type.GetType("System.String"));
            // StrikePrice is Double here, while the order layouts keep Price as a string.
            dtTemp.Columns.Add("StrikePrice", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("ExpirationDate", System.Type.GetType("System.String"));
            
            dtTemp.Columns.Add("FaceValue", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("EstimateFaceValue", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("NearMonthIssueCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("OtherMonthIssueCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("GrantedRatio", System.Type.GetType("System.Double"));
            
            dtTemp.Columns.Add("UnderlyingIssueCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ExRightsDate", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ReserveString", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("CreateTime", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Shares", System.Type.GetType("System.Double"));
            
            dtTemp.Columns.Add("Status", System.Type.GetType("System.String"));
            // The lot and amount limits are Int32, so a value above Int32.MaxValue cannot be
            // stored in them.
            dtTemp.Columns.Add("UnitAmount", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("AmountLeast", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("AmountMost", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("BalanceMost", System.Type.GetType("System.Int32"));
            
            dtTemp.Columns.Add("Tick", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("RaisingLimitRate", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("DecliningLimitRate", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("FareRule", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("PromptRule", System.Type.GetType("System.String"));
            
            dtTemp.Columns.Add("TradingMonth", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("OpenDropFareRatio", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("OpenDropFareBalance", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("DropCuFareRatio", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("DropCuFareBalance", System.Type.GetType("System.Double"));
            
            dtTemp.Columns.Add("DeliverFareRatio", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("DeliverFareBalance", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("SpeculationBailRatio", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("SpeculationBailBalance", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("HedgeBailRatio", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("HedgeBailBalance", System.Type.GetType("System.Double"));
            
            dtTemp.Columns.Add("ContractSize", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("TimeStamp", System.Type.GetType("System.String"));
            return dtTemp;
        }
        #endregion
        
        #region table of DT.IssueMarket
        public static DataTable GetIssueMarketAll()
        {
            // The _All suffix keeps it apart from IssueMarketTable; EvenLot and SessionPatternID
            // are its only Int32 columns, and the flag columns are text.
            System.Data.DataTable dtTemp = new System.Data.DataTable("IssueMarketTable_All");
            dtTemp.Columns.Add("IssueCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("MarketCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("MarketSystemCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("EvenLot", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("CashDeliveryFlag", System.Type.GetType("System.String"));
            
            dtTemp.Columns.Add("LoanableIssueFlag", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("MarginIssueFlag", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ListedDate", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("MarketSectionCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("SessionPatternID", System.Type.GetType("System.Int32"));
            
            dtTemp.Columns.Add("ReserveString", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("CreateTime", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("TimeStamp", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ApplicationStopFlag", System.Type.GetType("System.String"));
            return dtTemp;
        }
        #endregion
        #region table of DT.InventoryOrder
        public static DataTable GetInventoryOrderAll()
        {
            // The widest order layout; for every column it shares with GetInventoryOrderTable, the
            // name and type match, so rows map by name.
            System.Data.DataTable dtTemp = new System.Data.DataTable("InventoryOrderTable_All");
            dtTemp.Columns.Add("InventoryModelID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("InventoryOrderNo", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("IssueCode", System.Type.GetType("System.String"));

            dtTemp.Columns.Add("BuySell", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("DTSCondition", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Price", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Quantity", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("MarketCode", System.Type.GetType("System.String"));

            dtTemp.Columns.Add("PrincipalAgent", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("PriceCondition", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("SuspendedLapsedFlag", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ShortSellFlag", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("MarginFlag", System.Type.GetType("System.String"));

            dtTemp.Columns.Add("StrategyType", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Instruction", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("MarketVolumePercent", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("StartTime", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("EndTime", System.Type.GetType("System.String"));

            dtTemp.Columns.Add("DTSComment", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ProductCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("SalesCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("DealtCurrency", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ExpiryType", System.Type.GetType("System.String"));

            dtTemp.Columns.Add("ExpiryDate", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("SalesOrderID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ClientID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("LocationID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Crossable", System.Type.GetType("System.String"));

            dtTemp.Columns.Add("OfficeCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("AccountCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("OrderReceiptTime", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("TradeType", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("NetGross", System.Type.GetType("System.String"));

            dtTemp.Columns.Add("CounterPartyID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("BookCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("SubBookCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("TranchCode", System.Type.GetType("System.String"));
            // TradingLot is Int32, while most other order fields here are strings.
            dtTemp.Columns.Add("TradingLot", System.Type.GetType("System.Int32"));

            dtTemp.Columns.Add("GeneralString1", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("GeneralString2", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("GeneralDouble1", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("ReserveDouble2", System.Type.GetType("System.Double"));
            // Of the generic extra columns, the two Double and two Int32 ones reject text that
            // will not convert, while GeneralString1 and GeneralString2 accept any text.
            dtTemp.Columns.Add("ReserveInt1", System.Type.GetType("System.Int32"));

            dtTemp.Columns.Add("ReserveInt2", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("CreateTime", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("TimeStamp", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("IssueCode1", System.Type.GetType("System.String"));
            // Quantity1 is a string while Quantity2 is Int32, so values for the two legs convert
            // differently.
            dtTemp.Columns.Add("Quantity1", System.Type.GetType("System.String"));

            dtTemp.Columns.Add("MarketCode1", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("BuySell1", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("IssueCode2", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Quantity2", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("MarketCode2", System.Type.GetType("System.String"));

            dtTemp.Columns.Add("BuySell2", System.Type.GetType("System.String"));
            return dtTemp;
        }
        #endregion
        #region table of DT.InventoryHeader
        public static DataTable GetInventoryHeaderAll()
        {
            // This layout reuses the name "InventoryOrderTable_All", the same name as
            // GetInventoryOrderAll, so the two cannot share one DataSet.
            System.Data.DataTable dtTemp = new System.Data.DataTable("InventoryOrderTable_All");
            dtTemp.Columns.Add("InventoryModelID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("OriginalInventoryModelID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ModelCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ModelDescription", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Owner", System.Type.GetType("System.String"));

            dtTemp.Columns.Add("BaseIndexCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("CreateType", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ReserveString", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("CreateTime", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("TimeStamp", System.Type.GetType("System.String"));

            dtTemp.Columns.Add("ArbFlag", System.Type.GetType("System.String"));
            // Ranking is Int32; Beta, Correlation, Deviation and HistoricalTE are Double, while
            // StartDate and EndDate stay text.
            dtTemp.Columns.Add("Ranking", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("Beta", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("Correlation", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("ModelType", System.Type.GetType("System.String"));

            dtTemp.Columns.Add("Deviation", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("StartDate", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("EndDate", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("HistoricalTE", System.Type.GetType("System.Double"));

            return dtTemp;
        }
        #endregion

        #region table of DT.RightsChangeTable
        public static DataTable GetRightsChangeAll()
        {
            // Each ratio is kept as a separate pair of Double numerator and denominator columns
            // rather than as a single value.
            System.Data.DataTable dtTemp = new System.Data.DataTable("RightsChangeTable_All");
            dtTemp.Columns.Add("IssueCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("MarketCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("RightsChangeDate", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Numerator", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("Denominator", System.Type.GetType("System.Double"));

            dtTemp.Columns.Add("Dividend", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("TransferNumerator", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("TransferDenominator", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("SendNumerator", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("SendDenominator", System.Type.GetType("System.Double"));

            dtTemp.Columns.Add("ClosePrice", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("AdjustedClosePrice", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("ReserveString", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("CreateTime", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("TimeStamp", System.Type.GetType("System.String"));
            return dtTemp;
        }
        #endregion

        #region table of DT.ETFDefinitionMaster
        public static DataTable GetDTSETFListAll()
        {
            // Unnamed table; it gets a default name only when added to a DataSet.
            DataTable dtTemp = new DataTable();
            // CreationRedemptionUnit and RecordNum are Int32, and the cash, NAV and limit figures
            // are Double; the Publish, Creation and Redemption flags are text.
            dtTemp.Columns.Add("ETFID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("IssueCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("CreateIssueCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("CashIssueCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("FundName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("FundManagementCompany", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("UnderlyingIndex", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("CreationRedemptionUnit", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("Estimatecashcomponent", System.Type.GetType("System.Double"));

            dtTemp.Columns.Add("MaxCashRatio", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("Publish", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Creation", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Redemption", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("RecordNum", System.Type.GetType("System.Int32"));

            dtTemp.Columns.Add("TradingDay", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("PreTradingDay", System.Type.GetType("System.String"));

            dtTemp.Columns.Add("CashComponent", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("NAVperCU", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("NAV", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("DividendPerCU", System.Type.GetType("System.Double"));

            dtTemp.Columns.Add("CashCreationPremiumRatio", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("CashCreationSettlementRatio", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("CashCreationLimitPerUser", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("CashCreationLimitPerPD", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("CashCreationLimitTotal", System.Type.GetType("System.Double"));

            dtTemp.Columns.Add("CreateTime", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("TimeStamp", System.Type.GetType("System.String"));
            return dtTemp;
        }
        #endregion

        #region table of DT.ETFComponentMaster
        public static DataTable GetDTSETFComponentAll()
        {
            DataTable dtTemp = new DataTable();

            dtTemp.Columns.Add("ETFID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("TradingDay", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("IssueCode", System.Type.GetType("System.String"));
            // Quantity is Double here, unlike the Int32 Quantity of the order layouts, so
            // fractional component amounts fit.
            dtTemp.Columns.Add("Quantity", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("CanCashRepl", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("CashBuffer", System.Type.GetType("System.Double"));
            dtTemp.Columns.Add("CashAmount", System.Type.GetType("System.Double"));

            dtTemp.Columns.Add("CreateTime", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("TimeStamp", System.Type.GetType("System.String"));

            return dtTemp;
        }
        #endregion

        #region table of BAMap大表
        /// <summary>
        /// The inventory model type list uses fixed codes 1 to 5, one row per type, in display
        /// order. Stored ModelType values are expected to match these numbers.
        /// </summary>
        public static DataTable GetInventoryTypeTableData()
        {
            DataTable dtTypeTable = new DataTable("Type");
            dtTypeTable.Columns.Add("TypeName", System.Type.GetType("System.String"));//20100120
            dtTypeTable.Columns.Add("TypeValue", System.Type.GetType("System.Int32"));
            // One DataRow variable is reused: each NewRow makes a fresh detached row, and Rows.Add
            // attaches it before the variable is pointed at the next one.
            DataRow dr;

            dr = dtTypeTable.NewRow();
            dr["TypeName"] = "股票模型";
            dr["TypeValue"] = 1;
            dtTypeTable.Rows.Add(dr);

            dr = dtTypeTable.NewRow();
            dr["TypeName"] = "商品跨期";
            dr["TypeValue"] = 2;
            dtTypeTable.Rows.Add(dr);

            dr = dtTypeTable.NewRow();
            dr["TypeName"] = "跨期";
            dr["TypeValue"] = 3;
            dtTypeTable.Rows.Add(dr);

            dr = dtTypeTable.NewRow();
            dr["TypeName"] = "期限";
            dr["TypeValue"] = 4;
            dtTypeTable.Rows.Add(dr);

            dr = dtTypeTable.NewRow();
            dr["TypeName"] = "其他";
            dr["TypeValue"] = 5;
            dtTypeTable.Rows.Add(dr);
            // The five rows are returned in the Added row state, since AcceptChanges is never
            // called.
            return dtTypeTable;
        }

        /// <summary>
        /// Builds the product choice list from ClientConfig.xml beside the executable. Each
        /// SOHS/Options/ProductCodes/Code node must hold the name as its first child and the code
        /// as its second. The code text has to convert to Int32 to fit the column, or adding the
        /// row fails.
        /// </summary>
        public static DataTable GetDalegateTypeTable()
        {
            // The XmlDocument is built fresh on each call, so every call rereads the file.
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            // The path comes from Application.StartupPath, the executable's folder, not from the
            // working directory; a missing file makes Load throw FileNotFoundException.
            doc.Load(Application.StartupPath + "\\ClientConfig.xml");
            // The XPath is rooted at an element named SOHS; if the root has another name, the list
            // comes back empty and the zero-product branch runs.
            XmlNodeList items = doc.SelectNodes("SOHS/Options/ProductCodes/Code");
            DataRow dr;
            // This first instance is replaced at once below. Only the table named "ProductCodes"
            // is returned.
            DataTable dtTypeTable = new DataTable();

            dtTypeTable = new DataTable("ProductCodes");
            dtTypeTable.Columns.Add("ProductName", System.Type.GetType("System.String"));
            // Worked example: a Code node whose two children hold the texts X and 2 gives the row
            // (X, 2); children are read by position, and their element names are never checked.
            dtTypeTable.Columns.Add("ProductCode", System.Type.GetType("System.Int32"));
            // With exactly one product, the list holds just that product so it is preselected.
            // With zero or several products, a blank row with code -1 comes first to stand for "no
            // choice". With zero products, only that blank row is returned.
            if (items.Count == 1)
            {
                dr = dtTypeTable.NewRow();
                // ChildNodes counts comment nodes as well as elements, so a comment placed before
                // the name element shifts both positions; a node with fewer than two children
                // yields a null entry, and reading InnerText from it throws.
                dr["ProductName"] = items[0].ChildNodes[0].InnerText;
                dr["ProductCode"] = items[0].ChildNodes[1].InnerText;
                dtTypeTable.Rows.Add(dr);
            }
            else
            {
                dr = dtTypeTable.NewRow();
                // The display text is one space rather than an empty string; the value -1 marks
                // the unselected row.
                dr["ProductName"] = " ";
                // -1 is assigned as an int, while real codes arrive as text and are converted by
                // the column on assignment.
                dr["ProductCode"] = -1;
                dtTypeTable.Rows.Add(dr);

                // Worked example: three Code nodes give four rows, the blank -1 row first and then
                // the three products in file order.
                for (int index = 0; index < items.Count; index++)
                {
                    dr = dtTypeTable.NewRow();
                    dr["ProductName"] = items[index].ChildNodes[0].InnerText;
                    dr["ProductCode"] = items[index].ChildNodes[1].InnerText;
                    dtTypeTable.Rows.Add(dr);
                }
            }
            return dtTypeTable;
        }
        /// <summary>
        /// The Buy/Sell choice list uses fixed codes: -1 for the blank row, 1 for sell (卖) and 3
        /// for buy (买). Stored BuySell values must use these numbers; 2 is not a valid choice here.
        /// </summary>
        public static DataTable GetBuySellTableData()
        {

            // Rows come back in the order blank, sell, buy, which is the order a bound list shows
            // them.
            DataTable dtTypeTable = new DataTable("BuySell");
            dtTypeTable.Columns.Add("TypeName", System.Type.GetType("System.String"));//20100120
            dtTypeTable.Columns.Add("TypeValue", System.Type.GetType("System.Int32"));
            DataRow dr;
            dr = dtTypeTable.NewRow();
            // Here the blank row's name is an empty string, unlike the single-space name in the
            // product list.
            dr["TypeName"] = "";
            dr["TypeValue"] = -1;
            dtTypeTable.Rows.Add(dr);

            dr = dtTypeTable.NewRow();
            dr["TypeName"] = "卖";
            dr["TypeValue"] = 1;
            dtTypeTable.Rows.Add(dr);

            dr = dtTypeTable.NewRow();
            dr["TypeName"] = "买";
            dr["TypeValue"] = 3;
            dtTypeTable.Rows.Add(dr);
            // Like the type table, the three rows are returned in the Added state.
            return dtTypeTable;
        }
        #endregion
        #region table of AccountTable
        public static DataTable GetAccountTable()
        {
            // All four columns are strings, and ClientID links an account to the client layouts.
            System.Data.DataTable dtTemp = new System.Data.DataTable("AccountTable");
            dtTemp.Columns.Add("AccountCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("AccountName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("AccountShortName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ClientID", System.Type.GetType("System.String"));
            return dtTemp;
        }
        #endregion
        public static DataTable GetSalesUserPSVInfo()
        {
            // Same string columns as the shortcut strategy layout, with a leading UserID column.
            System.Data.DataTable dtTemp = new System.Data.DataTable("SalesUserPSVInfo");

            dtTemp.Columns.Add("UserID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("PortfolioID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("PortfolioCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("StrategyID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("StrategyName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("SVNVersion", System.Type.GetType("System.String"));

            return dtTemp;
        }

        public static DataTable GetUserInvestorInfoTable()
        {
            // Four string columns; InvestorID and Password use the same names as in the client
            // account layout.
            System.Data.DataTable dtTemp = new System.Data.DataTable("UserInvestorInfo");
            dtTemp.Columns.Add("UserID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ClientID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("InvestorID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Password", System.Type.GetType("System.String"));
            return dtTemp;
        }
        public static DataTable GetVirturalAccountUserInfoTable()
        {
            System.Data.DataTable dtTemp = new System.Data.DataTable("VirturalAccountUserInfo");
            dtTemp.Columns.Add("ClientID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ClientName", System.Type.GetType("System.String"));
            return dtTemp;
        }

        public static DataTable GetVirturalAccountInfoTable()
        {
            // Two string columns; GetSearchAccountInfoTable reuses this table name for a wider
            // layout.
            System.Data.DataTable dtTemp = new System.Data.DataTable("VirturalAccountInfo");
            dtTemp.Columns.Add("AccountCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("AccountName", System.Type.GetType("System.String"));
            return dtTemp;
        }

        public static DataTable GetSearchAccountInfoTable()
        {
            // Shares the name "VirturalAccountInfo" with GetVirturalAccountInfoTable but adds
            // client and external code columns.
            System.Data.DataTable dtTemp = new System.Data.DataTable("VirturalAccountInfo");
            dtTemp.Columns.Add("AccountCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("AccountName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ClientID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ClientName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ExternalAccountCode", System.Type.GetType("System.String"));
            return dtTemp;
        }

        public static DataTable GetTransferInfoTable()
        {
            // A single Double column named Money; the table comes back with no rows.
            DataTable dtTemp = new DataTable("NetTransferTable");
            dtTemp.Columns.Add("Money", System.Type.GetType("System.Double"));   
            return dtTemp;
        }
        #region 合约主档
        public static DataTable GetProductMasterTable()
        {
            // PriceExponent is Int32; ProductMasterTable is also one of the six names
            // CreateDTSDynamicConfig seeds, so its sync mark element exists from the moment the
            // file is created.
            DataTable dtTemp = new DataTable("ProductMasterTable");
            dtTemp.Columns.Add("ProductCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("MarketCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("UnderlyingAssetCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("PriceExponent", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("TimeStamp", System.Type.GetType("System.String"));
            return dtTemp;
        }
        #endregion

        #region 工作组设计
        #region 算法模型表结构
            public static DataTable GetStrategyInstanceTable()
        {
            // The step columns are InstanceStep1, InstanceStep3, InstanceStep4 and InstanceStep5,
            // all strings, and code reads them by these exact names.
            System.Data.DataTable dtTemp = new System.Data.DataTable("StrategyInstanceTable");
            dtTemp.Columns.Add("PortfolioID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("PortfolioCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("SVNVersion", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("InstanceName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("InstanceDescription", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("InstanceStep1", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("InstanceStep3", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("InstanceStep4", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("InstanceStep5", System.Type.GetType("System.String"));
            return dtTemp;
        }
            public static DataTable GetStrategyInstanceWithEmptyDataTable()
            {
                // Same nine columns in the same order as GetStrategyInstanceTable, with
                // DelegateCount and InstanceState added at the end; rows imported from the
                // narrower table leave those two at DBNull.
                System.Data.DataTable dtTemp = new System.Data.DataTable("StrategyInstanceTable");
                dtTemp.Columns.Add("PortfolioID", System.Type.GetType("System.String"));
                dtTemp.Columns.Add("PortfolioCode", System.Type.GetType("System.String"));
                dtTemp.Columns.Add("SVNVersion", System.Type.GetType("System.String"));
                dtTemp.Columns.Add("InstanceName", System.Type.GetType("System.String"));
                dtTemp.Columns.Add("InstanceDescription", System.Type.GetType("System.String"));
                dtTemp.Columns.Add("InstanceStep1", System.Type.GetType("System.String"));
                dtTemp.Columns.Add("InstanceStep3", System.Type.GetType("System.String"));
                dtTemp.Columns.Add("InstanceStep4", System.Type.GetType("System.String"));
                dtTemp.Columns.Add("InstanceStep5", System.Type.GetType("System.String"));
                dtTemp.Columns.Add("DelegateCount", System.Type.GetType("System.String"));
                dtTemp.Columns.Add("InstanceState", System.Type.GetType("System.String"));
                return dtTemp;
            }
        #endregion
        #endregion
        public static DataTable GetStrategyMonitorStyleTable()
        {
            // Named StrategyMonitorTable; the image and the XML file are each referenced by an
            // attachment ID and a file name.
            System.Data.DataTable dtTemp = new System.Data.DataTable("StrategyMonitorTable");
            dtTemp.Columns.Add("StrategyID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("SMStyleItemID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ImageAttachID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ImgFileName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("SMXMLAttachID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("XMLFileName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Description", System.Type.GetType("System.String"));
            return dtTemp;
        }

        public static DataTable GetDTSUserPortfolioStrategyTable()
        {
            // Six string columns tying a user, portfolio, strategy and version to a property file
            // name.
            System.Data.DataTable dtTemp = new System.Data.DataTable("DTSUserPortfolioStrategyTable");
            dtTemp.Columns.Add("UserID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("PortfolioID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("StrategyID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("SVNVersion", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("PropertyFileName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ReserveString", System.Type.GetType("System.String"));
            return dtTemp;
        }
        public static System.Data.DataTable GetBAMapTable()
        {
            // Holds five fixed KeyID and KeyValue pairs per row, so a row can carry at most five
            // keys; IndexOrder is Int32, which lets it sort numerically.
            System.Data.DataTable dtTemp = new System.Data.DataTable("BAMapTable");
            dtTemp.Columns.Add("UserID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("BAMapID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("IndexOrder", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("KeyID1", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("KeyValue1", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("KeyID2", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("KeyValue2", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("KeyID3", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("KeyValue3", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("KeyID4", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("KeyValue4", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("KeyID5", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("KeyValue5", System.Type.GetType("System.String"));
            
            return dtTemp;
        }

        public static System.Data.DataTable GetClientTable()
        {
            // The columns are untyped and so default to string, which means HedgeFlag and
            // DeleteFlag hold text rather than bool or int.
            System.Data.DataTable dtTemp = new System.Data.DataTable("ClientTable");
            dtTemp.Columns.Add("ClientID");
            dtTemp.Columns.Add("ClientName");
            dtTemp.Columns.Add("InvestorID");
            dtTemp.Columns.Add("Password");
            
            dtTemp.Columns.Add("HedgeFlag");
            dtTemp.Columns.Add("Currency");
            dtTemp.Columns.Add("DeleteFlag");       
            
            return dtTemp;
        }

        public static System.Data.DataTable GetUnderlyingIssueTable()
        {
            // Two untyped string columns for the code and name of an underlying issue.
            System.Data.DataTable dtTemp = new System.Data.DataTable("UnderlyingIssueTable");
            dtTemp.Columns.Add("UnderlyingIssueCode");
            dtTemp.Columns.Add("UnderlyingIssueName");
            return dtTemp;
        }

        public static System.Data.DataTable GetUserLayoutTable()
        {
            // LayoutID and LayoutItemID are Int32, and Layout holds the whole layout body as one
            // string.
            System.Data.DataTable dtTemp = new System.Data.DataTable("UserLayoutTable");
            dtTemp.Columns.Add("UserID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("LayoutID", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("LayoutItemID", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("Layout", System.Type.GetType("System.String"));
            
            return dtTemp;
        }
        public static System.Data.DataTable GetUserLayoutStyleTable()
        {
            // Pairs a user and a Int32 LayoutID with a display name; the LayoutID type matches
            // GetUserLayoutTable, so the two can be related.
            System.Data.DataTable dtTemp = new System.Data.DataTable("UserLayoutStyleTable");
            dtTemp.Columns.Add("UserID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("LayoutID", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("LayoutName", System.Type.GetType("System.String"));
            
            return dtTemp;
        }
        public static System.Data.DataTable GetPriceTickTable()
        {
            // Tick is Single here but Double in GetPriceTickTableNew and GetIssueMasterAll; Single
            // keeps about seven significant digits, so a tick such as 0.001 is stored as the
            // nearest float value.
            System.Data.DataTable dtTemp = new System.Data.DataTable("PriceTickTable");
            dtTemp.Columns.Add("IssueCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Tick", System.Type.GetType("System.Single"));
            dtTemp.Columns.Add("TimeStamp", System.Type.GetType("System.String"));
            return dtTemp;
        }

        /// <summary>
        /// 品种PriceTick的表
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataTable GetPriceTickTableNew()
        {
            // Each row carries one price band as LowerRange, UpperRange and the Tick for that
            // band, with the whole band description kept as text in ReserveString.
            System.Data.DataTable dtTemp = new System.Data.DataTable("PriceTickTableNew");
            dtTemp.Columns.Add("IssueCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ProductCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("TimeStamp", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("MarketCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("UnderlyingAssetCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ProductCodeBak1", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ProductCodeBak2", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("ReserveString", System.Type.GetType("System.String"));//是一个'|'分割的字符串。表述了针对Tick的变动区间及每个区间的Tick
            dtTemp.Columns.Add("LowerRange", System.Type.GetType("System.Double"));//最低价范围
            dtTemp.Columns.Add("UpperRange", System.Type.GetType("System.Double"));//最高价范围
            dtTemp.Columns.Add("Tick", System.Type.GetType("System.Double"));//tick
            return dtTemp;
        }
        public static System.Data.DataTable GetStrategyScheduleTable()
        {
            // The schedule times are stored as strings, and nothing in this class parses
            // StartSSTime or EndSSTime.
            System.Data.DataTable dtTemp = new System.Data.DataTable("StrategyScheduleTable");
            dtTemp.Columns.Add("PortfolioID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("StrategyID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("SVNVersion", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("StartSSTime", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("EndSSTime", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("OperationType", System.Type.GetType("System.String"));
            return dtTemp;
        }

        public static System.Data.DataTable GetDTSEventFieldTable()
        {
            // A four-column subset of GetDTSEventFieldListTable, under the same DTSEventFieldTable
            // name.
            System.Data.DataTable dtTemp = new System.Data.DataTable("DTSEventFieldTable");
            dtTemp.Columns.Add("StrategyID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("SVNVersion", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("FieldName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("FieldType", System.Type.GetType("System.String"));
            return dtTemp;
        }

        public static DataTable GetStrategyAttachTable()
        {
            // The attachment layout; AttachCreateDate stays text, while the type and sync flag are
            // numeric.
            System.Data.DataTable dtTemp = new System.Data.DataTable("StrategyAttachTable");
            dtTemp.Columns.Add("StrategyID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("AttachID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("FileName", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("AttachCreateDate", System.Type.GetType("System.String"));
            // AttachType and IsSynchronized are Int32, so stored flags must be numeric.
            dtTemp.Columns.Add("AttachType", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("IsSynchronized", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("Description", System.Type.GetType("System.String"));
            return dtTemp;
        }

        public static DataTable GetStrategyAttachCount()
        {
            // The column name is lowercase count; DataColumnCollection lookups ignore case when no
            // two columns differ only by case, so "Count" finds it too.
            DataTable dtTemp = new DataTable("StrategyAttachCount");
            dtTemp.Columns.Add("StrategyID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("count", System.Type.GetType("System.Int32"));
            
            return dtTemp;
        }

        public static DataTable GetMaxStrategyAttachmentID()
        {
            // AttachID is a string column, so sorting it through a DataView puts "9" after "10".
            DataTable dtTemp = new DataTable("MaxStrategyAttachmentID");
            dtTemp.Columns.Add("StrategyID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("AttachID", System.Type.GetType("System.String"));
            return dtTemp;
        }

        public static DataTable GetStrategyPermissibleTable()
        {
            // Status and PermitDealerID are Int32, while OwnerID and StrategyID are text.
            DataTable dtTemp = new DataTable("StrategyPermissibleTable");
            dtTemp.Columns.Add("OwnerID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("StrategyID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("Status", System.Type.GetType("System.Int32"));
            dtTemp.Columns.Add("PermitDealerID", System.Type.GetType("System.Int32"));
            return dtTemp;
        }

        public static DataTable GetRightsChangeTable()
        {
            DataTable dtTemp = new DataTable("RightsChangeTable");
            // A narrow form of GetRightsChangeAll with the same names for the shared columns;
            // Dividend, Numerator and Denominator are Double in both.
            dtTemp.Columns.Add("IssueCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("MarketCode", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("RightsChangeDate", System.Type.GetType("System.String"));//除权除息日
            dtTemp.Columns.Add("Dividend", System.Type.GetType("System.Double"));//现金红利 
            dtTemp.Columns.Add("Numerator", System.Type.GetType("System.Double"));//送远股分子
            dtTemp.Columns.Add("Denominator", System.Type.GetType("System.Double"));//送远股分母
            // ReserveString is typed Double here, unlike the string ReserveString columns in the
            // other layouts.
            dtTemp.Columns.Add("ReserveString", System.Type.GetType("System.Double"));//累计送转
            return dtTemp;
        }

        /// <summary>
        /// Plain pass-through over the cached product master; it stays null until a caller assigns
        /// it.
        /// </summary>
        public static System.Data.DataTable DtProductMaster
        {
            get { return m_dtProductMaster; }
            set { m_dtProductMaster = value; }
        }

        /// <summary>
        /// Always returns null. The cached product master is reached through DtProductMaster
        /// instead.
        /// </summary>
        private System.Data.DataTable GetProductMaster()
        {
            return null;
        }

        /// <summary>
        /// Plain pass-through over a cache that nothing in this class loads; it stays null until a
        /// caller assigns it.
        /// </summary>
        public static System.Data.DataTable DtIndexHeadData
        {
            get { return m_dtIndexHeadData; }
            set { m_dtIndexHeadData = value; }
        }

        /// <summary>
        /// Looks up the ClientID bound to a user. Returns "" when the user has no row. When several
        /// rows match, the first row wins.
        /// </summary>
        public static string GetUserClientID(string userID)
        {
            // A new access object is created per call, so nothing is cached between lookups.
            DataAccess.Data.UserClientTableAccess UserClientTableAcc = new DataAccess.Data.UserClientTableAccess();
            // Single quotes are doubled so the ID can sit inside the quoted filter. A null ID
            // becomes '' and simply matches nothing.
            DataTable dt = UserClientTableAcc.QueryTableSyncDBData(CallBackClass.ClientSession, " UserID='"+ (userID ?? "").Replace("'", "''") +"'");
            if (dt.Rows.Count > 0)
            {
                // DBNull.ToString returns "", so a matching row with an empty ClientID gives the
                // same result as no row at all, and callers cannot tell the two apart.
                return dt.Rows[0]["ClientID"].ToString();
            }
            return "";
        }

        /// <summary>
        /// Readers get whatever table the last GetIssueMarketTableData call or setter stored.
        /// </summary>
        public static DataTable DtIssueMarket
        {
            get { return m_dtIssueMarket; }
            set { m_dtIssueMarket = value; }
        }

        /// <summary>
        /// Reloads the shared issue-market cache on every call. "1=1" is a filter that matches
        /// every row. isGetLocalData is passed through to decide where the rows are read from.
        /// </summary>
        public static void GetIssueMarketTableData(bool isGetLocalData)
        {
            // A new access object is made on each reload.
            IssueMarketTableAccess accClass = new IssueMarketTableAccess();
            #region 每次打开策略都取最新的数据
            string sqlWhere = "1=1";
            // The cache is replaced by assignment, not cleared, so a reference taken before this
            // call still holds the old rows.
            m_dtIssueMarket = accClass.QueryTableSyncDBData(CallBackClass.ClientSession, sqlWhere, isGetLocalData);
            #endregion
            
        }
        
        /// <summary>
        /// Thin pass-through. The increment flag, file name and event name are forwarded unchanged
        /// to CommonAccess.
        /// </summary>
        public static DataTable GetCacheTableData(bool isIncrement, string fileName, string tableEventName)
        {
            CommonAccess accClass = new CommonAccess();
            // Nothing is cached here; each call builds a new CommonAccess and returns its table
            // as-is.
            return accClass.GetCacheTableData(isIncrement, fileName, tableEventName);
        }



        /// <summary>
        /// Deletes every file directly inside the DB folder; subfolders and their files are kept.
        /// GetFiles throws if the folder does not exist. Any file that cannot be deleted throws and
        /// stops the loop, leaving later files in place.
        /// </summary>
        public static void DeleteLocalData()
        {
            // The folder is the DB subfolder of GetDBDirectory, while DTSDynamicConfig.xml sits in
            // GetDBDirectory itself, so this loop leaves the sync marks file in place.
            DirectoryInfo DirInfo = new DirectoryInfo(CallBackClass.GetDBDirectory() + "\\DB");
            FileInfo[] FileNames = DirInfo.GetFiles();
            foreach (FileInfo FileName in FileNames)
            {
                // FileInfo.Delete does nothing for a file that is already gone, but it throws
                // UnauthorizedAccessException for a read-only file and IOException for one that is
                // open elsewhere.
                FileName.Delete();
            }
        }

        /// <summary>
        /// Round-trips the text through code page 936 and back through UTF-8 into a .NET string.
        /// Characters that code page 936 cannot encode come back as '?'. An empty string returns
        /// "", and a null string throws on Length.
        /// </summary>
        public static string ConvertToUTF8Str(string unicodeStr)
        {
            // Only Length is checked, so whitespace-only input still goes through the conversion.
            if (unicodeStr.Length > 0)
            {
                System.Text.Encoding utf8 = System.Text.Encoding.UTF8;
                // GetEncoding(936) returns an encoding whose default fallback writes '?' for
                // characters it cannot map, rather than throwing.
                System.Text.Encoding gb2312 = System.Text.Encoding.GetEncoding(936);

                // Code page 936 must be available to GetEncoding on the running platform, or this
                // call throws.
                byte[] bgb2312 = gb2312.GetBytes(unicodeStr);
                // Encoding.Convert decodes the 936 bytes and re-encodes them as UTF-8, so after
                // decoding, the text differs from the input only where 936 had no mapping.
                byte[] butf8 = System.Text.Encoding.Convert(gb2312, utf8, bgb2312);

                // GetCharCount sizes the array exactly, so GetChars fills it completely and leaves
                // no trailing null characters.
                char[] charutf8 = new char[utf8.GetCharCount(butf8, 0, butf8.Length)];
                utf8.GetChars(butf8, 0, butf8.Length, charutf8, 0);
                string utf8str = new string(charutf8);
                return utf8str;
                
            
                 
            }
            return "";
        }

        /// <summary>
        /// Encodes the text as UTF-16LE, converts it to UTF-8 bytes, then decodes those bytes back
        /// to chars. The chars returned equal the input for well-formed text. A null string is not
        /// accepted.
        /// </summary>
        public static char[] ConverntToUTF8Chars(string unicodeString)
        { 
                  System.Text.Encoding utf8 = System.Text.Encoding.UTF8;
                  // Encoding.Unicode is the little-endian UTF-16 encoding, and GetBytes on it
                  // writes no byte-order mark.
                  System.Text.Encoding unicode = System.Text.Encoding.Unicode;                

                  // A lone surrogate in the input has no valid encoding, so it comes back as
                  // U+FFFD; that is the only case where the returned chars differ from the input.
                  byte[] bUTF8 = unicode.GetBytes(unicodeString);
                  byte[] bTransUTF8 = System.Text.Encoding.Convert(unicode, utf8, bUTF8);

                  // Worked example: "ab" is four UTF-16 bytes and then two UTF-8 bytes;
                  // GetCharCount gives 2, so the array holds 'a' and 'b'.
                  char[] charutf8 = new char[utf8.GetCharCount(bTransUTF8,0,bTransUTF8.Length)];
                  utf8.GetChars(bTransUTF8, 0, bTransUTF8.Length, charutf8, 0);
                  
                  return charutf8;
        } 
        
        /// <summary>
        /// Returns the UTF-8 bytes of the text. For example, "A" is 41 00 in UTF-16LE (two bytes)
        /// and 41 in UTF-8 (one byte). GetBytes adds no byte-order mark, so neither does the
        /// result.
        /// </summary>
        public static byte[] ConverntToUTF8Bytes(string unicodeString)
        {
                // Takes the same two-step path as ConverntToUTF8Chars but stops at the bytes; for
                // well-formed text, Encoding.UTF8.GetBytes on the string gives the same bytes.
                System.Text.Encoding utf8 = System.Text.Encoding.UTF8;
                System.Text.Encoding unicode = System.Text.Encoding.Unicode;

                byte[] bUTF8 = unicode.GetBytes(unicodeString);
                // Worked example: "中" is two UTF-16 bytes and becomes three UTF-8 bytes, so the
                // result length can exceed the character count.
                byte[] bTransUTF8 = System.Text.Encoding.Convert(unicode, utf8, bUTF8);

                return bTransUTF8;
        }

        public static System.Data.DataTable GetDTSStrategyListTable()
        {
            System.Data.DataTable dtTemp = new System.Data.DataTable("DTSStrategyListTable");
            // IsCharge is the only typed numeric column, so assigning text such as "yes" to it
            // throws.
            dtTemp.Columns.Add("ChargeDescription", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("PublicVersionID", System.Type.GetType("System.String"));
            dtTemp.Columns.Add("IsCharge", System.Type.GetType("System.Int32"));
            // Untyped, so StrategyID defaults to string; IsCharge is Int32 here but a string in
            // the _All layout.
            dtTemp.Columns.Add("StrategyID");
            return dtTemp;
        }
        public static System.Data.DataTable GetDTSStrategyListTable_All()
        {
            // Uses the same DTSStrategyListTable name as the narrower layout, but every column
            // here is an untyped string.
            System.Data.DataTable dtTemp = new System.Data.DataTable("DTSStrategyListTable");
            dtTemp.Columns.Add("StrategyID");
            dtTemp.Columns.Add("StrategyName");
            dtTemp.Columns.Add("Description");
            dtTemp.Columns.Add("StrategyCategory");
            dtTemp.Columns.Add("UserID");
            dtTemp.Columns.Add("PublicType");
            dtTemp.Columns.Add("IsCharge");
            dtTemp.Columns.Add("ChargeDescription");
            dtTemp.Columns.Add("PublicVersionID");
            dtTemp.Columns.Add("ReleaseNo");
            return dtTemp;
        }

        /// <summary>
        /// Returns the stored sync mark for tableName, or "" when none is stored yet. An empty
        /// attribute value also comes back as "", so a caller should treat "" as "fetch
        /// everything". On a miss it adds an element for the table with an empty TimeStamp
        /// attribute and saves the file. That way the next SetLastTimeStamp has a node to write
        /// into.
        /// </summary>
        public static string GetLastTimeStamp(string tableName)
        {
            // Makes sure the file exists before Load; Load would throw on a missing file.
            CreateDTSDynamicConfig();
            XmlDocument doc = new XmlDocument();
            // A null resolver stops the document from resolving external DTDs or entities while
            // loading.
            doc.XmlResolver = null;
            // The file is read from disk on every call, and nothing is kept in memory between
            // calls.
            doc.Load(CallBackClass.GetDBDirectory() + "\\DTSDynamicConfig.xml");

            // The table name is inserted straight into the XPath, so it must be a plain element
            // name.
            XmlNodeList nodes = doc.SelectNodes(string.Format("DTS/update_TimeStamp_new/{0}", tableName));
            // Starts as "", so the miss branch below returns empty after adding the element.
            string last_timestamp = "";
            // Only the first match is used, so later duplicate elements with the same name are
            // ignored.
            if (nodes.Count > 0)
            {
                // An element written by this class always carries the TimeStamp attribute,
                // possibly empty. A hand-edited element without it would make this line throw.
                last_timestamp = nodes[0].Attributes["TimeStamp"].Value.ToString();
            }
            else
            {
                // Looks the root up by name, so a DTS root already in the file is reused rather
                // than rebuilt.
                XmlNodeList dts_nodes = doc.SelectNodes("DTS");

                // Rebuilds the root if the file somehow lacks it.
                if (dts_nodes.Count == 0)
                {
                    XmlElement root = doc.CreateElement("DTS");
                    // If the file already has a root with another name, appending a second root
                    // element throws InvalidOperationException.
                    doc.AppendChild(root);
                }

                XmlNodeList dynamic_nodes = doc.SelectNodes("DTS/update_TimeStamp_new");

                if (dynamic_nodes.Count == 0)
                {
                    XmlElement dynamic_new = doc.CreateElement("update_TimeStamp_new");
                    // The new container goes under the first DTS element found.
                    dts_nodes[0].AppendChild(dynamic_new);
                }

                // The new element starts with an empty TimeStamp attribute, matching the elements
                // CreateDTSDynamicConfig writes.
                XmlElement tableElement = doc.CreateElement(tableName);
                // Worked example: a first call for a table not yet in the file adds an element
                // with TimeStamp="" and returns ""; later calls find that element and keep
                // returning "" until SetLastTimeStamp writes a value.
                XmlAttribute tableItem = doc.CreateAttribute("TimeStamp");
                tableElement.Attributes.Append(tableItem);

                // Queried again because the node list above was taken before any
                // update_TimeStamp_new was added.
                dynamic_nodes = doc.SelectNodes("DTS/update_TimeStamp_new");

                if (dynamic_nodes.Count > 0)
                {
                    dynamic_nodes[0].AppendChild(tableElement);
                }

                // Saving only on a miss keeps read-only lookups from rewriting the file.
                doc.Save(CallBackClass.GetDBDirectory() + "\\DTSDynamicConfig.xml");
            }

            // On a hit this is the stored text as written, with no parsing, so its format is
            // whatever SetLastTimeStamp or a manual edit last left there.
            return last_timestamp;
        }

        /// <summary>
        /// Records the newest TimeStamp found in dt as the sync mark for tableName. An empty table
        /// leaves the stored mark untouched. The table must have a "TimeStamp" column.
        /// </summary>
        public static void SetLastTimeStamp(System.Data.DataTable dt, string tableName)
        {
            if (dt.Rows.Count == 0)
            {
                return;
            }

            // DBNull turns into "" through ToString, which Str2DateTime then turns into MinValue.
            string compTimeStr = dt.Rows[0]["TimeStamp"].ToString();

            // Row 0 seeds the running maximum, so the loop below starts at row 1.
            DateTime maxDateTime = Str2DateTime(compTimeStr);

            // A single row needs no scan and is written directly.
            if (dt.Rows.Count == 1)
            {
                // A single row whose time ends in ":123" is stored with ".123" instead, after the
                // colon-to-dot step and the reformat.
                SetLastTimeStamp(tableName, maxDateTime.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                return;
            }

            string currentTimeStr = "";
            DateTime dtCurTime = DateTime.MinValue;

            // Worked example: rows holding 10:00, an unreadable text and 09:30 on the same day
            // leave the maximum at 10:00, in whatever order the rows come.
            for (int rowIndex = 1; rowIndex < dt.Rows.Count; rowIndex++)
            {
                currentTimeStr = dt.Rows[rowIndex]["TimeStamp"].ToString();
                dtCurTime = Str2DateTime(currentTimeStr);

                // Rows whose text fails to parse become MinValue, so they never win over a real
                // time. If every row fails, the value written is MinValue formatted, "0001-01-01
                // 00:00:00.000".
                if (dtCurTime > maxDateTime)
                {
                    maxDateTime = dtCurTime;
                }
            }

            // The millisecond format keeps a three-digit fraction after a '.', which Str2DateTime
            // reads back as-is. In a .NET custom format the ':' is the culture's time separator.
            SetLastTimeStamp(tableName, maxDateTime.ToString("yyyy-MM-dd HH:mm:ss.fff"));
        }

        /// <summary>
        /// Turns a stored TimeStamp text into a DateTime. It never throws; empty, null or
        /// unreadable input all come back as DateTime.MinValue.
        /// </summary>
        private static DateTime Str2DateTime(string timeStr)
        {
            // MinValue is both the starting value and the value TryParse writes on failure, so
            // every failure path returns the same thing.
            DateTime dt = DateTime.MinValue;

            try
            {
                // Timestamps may arrive with milliseconds after a colon. When the last ':' sits
                // exactly four characters from the end, it is turned into '.' so TryParse reads it
                // as a fraction. For example, "2011-12-23 10:20:30:123" becomes "2011-12-23
                // 10:20:30.123". A string such as "10:20:30" is left alone because its last colon
                // is three from the end.
                if (timeStr.LastIndexOf(':') != -1 && timeStr.LastIndexOf(':') == (timeStr.Length - 4))
                {
                    // ReplaceAt swaps only the character at that index, so the date part and any
                    // earlier colons stay unchanged.
                    timeStr = ReplaceAt(timeStr, ':', '.', timeStr.LastIndexOf(':'));
                }

                // The parse result is ignored. Any string that fails to parse leaves dt at
                // DateTime.MinValue rather than throwing.
                DateTime.TryParse(timeStr, out dt);
            }
            catch (Exception)
            {
            }

            // TryParse uses the current culture's date and time rules, so the same text can parse
            // differently, or fail, on machines with other regional settings.
            return dt;
        }

        /// <summary>
        /// Worked example: ReplaceAt("ab:cd", ':', '.', 2) returns "ab.cd", which is "ab" plus '.'
        /// plus "cd".
        /// </summary>
        private static string ReplaceAt(string strObject, char s, char d, int pos)
        {
            // The char s is never consulted; the character at pos is replaced whatever it is.
            // Callers pass a pos inside the string, so the suffix after pos+1 may be empty but is
            // never out of range.
            return (strObject.Substring(0, pos) + d + ((pos < (strObject.Length)) ? strObject.Substring(pos + 1) : ""));
        }

        /// <summary>
        /// Only overwrites an element that already exists. If tableName has no element under
        /// DTS/update_TimeStamp_new, the file is saved unchanged. GetLastTimeStamp is what creates
        /// the element, so it must run for a table before its mark can be stored.
        /// </summary>
        private static void SetLastTimeStamp(string tableName, string last_timestamp)
        {
            // Makes sure the file exists before Load; on a fresh file, only the six seeded tables
            // have elements to write into.
            CreateDTSDynamicConfig();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(CallBackClass.GetDBDirectory() + "\\DTSDynamicConfig.xml");

            // tableName is used as an XPath step and as an element name, so it must be a valid XML
            // name with no '/' or spaces.
            XmlNodeList nodes = doc.SelectNodes(string.Format("DTS/update_TimeStamp_new/{0}", tableName));

            if (nodes.Count > 0)
            {
                // The value is overwritten as plain text, and any earlier mark is lost.
                nodes[0].Attributes["TimeStamp"].Value = last_timestamp;
            }

            doc.Save(CallBackClass.GetDBDirectory() + "\\DTSDynamicConfig.xml");
        }

        /// <summary>
        /// Creates DTSDynamicConfig.xml with a DTS root, an update_TimeStamp_new child and one
        /// empty-TimeStamp element per synced table. This only happens when the file is missing; an
        /// existing file is never touched. Tables not listed here get their element later from
        /// GetLastTimeStamp.
        /// </summary>
        private static void CreateDTSDynamicConfig()
        {
            #region CreateDynamicConfig
            // Only existence is checked, so an existing but empty or malformed file is left as it
            // is, and the Load that follows throws XmlException.
            if (File.Exists(CallBackClass.GetDBDirectory() + "\\DTSDynamicConfig.xml") == false)//如果DTSDynamicConfig.xml不存在，则重新建立
            {
                XmlDocument newdoc = new XmlDocument();
                XmlElement root = newdoc.CreateElement("DTS");


                XmlElement dynamic_new = newdoc.CreateElement("update_TimeStamp_new");


                // Exactly six table elements are seeded, each with an empty TimeStamp attribute:
                // IssueMasterTable, IssueMarketTable, IndexHeaderTable, MarketCodeTable,
                // PriceTickTable and ProductMasterTable.
                XmlElement issueMasterTableElement = newdoc.CreateElement("IssueMasterTable");
                XmlAttribute issueTimeStampItem = newdoc.CreateAttribute("TimeStamp");

                issueMasterTableElement.Attributes.Append(issueTimeStampItem);

                XmlElement issueMarketTableElement = newdoc.CreateElement("IssueMarketTable");
                XmlAttribute marketTimeStampItem = newdoc.CreateAttribute("TimeStamp");
                issueMarketTableElement.Attributes.Append(marketTimeStampItem);

                XmlElement IndexHeaderTableElement = newdoc.CreateElement("IndexHeaderTable");
                XmlAttribute indexTimeStampItem = newdoc.CreateAttribute("TimeStamp");
                IndexHeaderTableElement.Attributes.Append(indexTimeStampItem);

                XmlElement MarketCodeTableElement = newdoc.CreateElement("MarketCodeTable");
                XmlAttribute marketCodeTimeStampItem = newdoc.CreateAttribute("TimeStamp");
                MarketCodeTableElement.Attributes.Append(marketCodeTimeStampItem);

                XmlElement PriceTickTableElement = newdoc.CreateElement("PriceTickTable");
                XmlAttribute priceTickTimeStampItem = newdoc.CreateAttribute("TimeStamp");
                PriceTickTableElement.Attributes.Append(priceTickTimeStampItem);
                
                XmlElement ProductMasterTableElement = newdoc.CreateElement("ProductMasterTable");
                XmlAttribute ProductMarketTableItem = newdoc.CreateAttribute("TimeStamp");
                ProductMasterTableElement.Attributes.Append(ProductMarketTableItem);
                
                // Child order only affects file layout; lookups go by element name.
                dynamic_new.AppendChild(issueMasterTableElement);
                dynamic_new.AppendChild(issueMarketTableElement);
                dynamic_new.AppendChild(IndexHeaderTableElement);
                dynamic_new.AppendChild(MarketCodeTableElement);
                dynamic_new.AppendChild(PriceTickTableElement);
                dynamic_new.AppendChild(ProductMasterTableElement);
                
                root.AppendChild(dynamic_new);
                // The root is attached last, after its subtree is complete, and the document is
                // saved once.
                newdoc.AppendChild(root);
                // The directory from GetDBDirectory must already exist, since Save does not create
                // folders and throws DirectoryNotFoundException when one is missing.
                newdoc.Save(CallBackClass.GetDBDirectory() + "\\DTSDynamicConfig.xml");
            }
            #endregion
        }
    }
   
}
