-- Stand-in trading server database (SQLite), shared by the event server stand-in
-- (stubs/EventCommunicator/Server) and the SOAP stand-in. Tables as the suite's SQL names them.
CREATE TABLE IF NOT EXISTS UserTable (UserID TEXT PRIMARY KEY, UserName TEXT, Password TEXT, UserType TEXT, TimeStamp TEXT);
CREATE TABLE IF NOT EXISTS UserStateTable (UserID TEXT PRIMARY KEY, PasswordState INTEGER, LoginState TEXT, FaildCount INTEGER,
  Confirmer TEXT, ConfirmTime TEXT, USBKey TEXT, TimeStamp TEXT, USBKeyState TEXT);
CREATE TABLE IF NOT EXISTS DTSStrategyListTable (StrategyID TEXT PRIMARY KEY, StrategyName TEXT, Description TEXT, StrategyCategory TEXT,
  UserID TEXT, PublicType TEXT, IsCharge TEXT, ChargeDescription TEXT, PublicVersionID TEXT, TimeStamp TEXT);
CREATE TABLE IF NOT EXISTS PortfolioPageTable (PageID INTEGER, PageName TEXT, UserID TEXT, PageOrder INTEGER);
CREATE TABLE IF NOT EXISTS DTSPortfolioTable (PortfolioID TEXT PRIMARY KEY, PortfolioCode TEXT, PortfolioDescription TEXT, UserID TEXT,
  ReserveString TEXT, PortfolioType TEXT, Ranking INTEGER, PageID INTEGER, InventoryID TEXT, Correlation INTEGER);
CREATE TABLE IF NOT EXISTS DTSUserPortfolioStrategyTable (UserID TEXT, PortfolioID TEXT, StrategyID TEXT, SVNVersion TEXT,
  PropertyFileName TEXT, ReserveString TEXT, IsInTradeMenu TEXT, Password TEXT);
CREATE TABLE IF NOT EXISTS DTSEventTable (StrategyID TEXT, SVNVersion TEXT, EventID TEXT, EventType TEXT, DataType INTEGER, Description TEXT);
CREATE TABLE IF NOT EXISTS DTSEventFieldTable (StrategyID TEXT, SVNVersion TEXT, EventID TEXT, FieldName TEXT, FieldType TEXT,
  Size INTEGER, NullAllowed TEXT, IsKey TEXT, Description TEXT);
CREATE TABLE IF NOT EXISTS DTSLoginHistoryTable (UserID TEXT, ClientIPAddress TEXT, RouteInfo TEXT, SessionGUID TEXT, LoginTime TEXT,
  LogoutTime TEXT, CreateTime TEXT, ReserveString TEXT);
-- The stand-in's own: which strategies run on its strategy server (1 runs, 2 stopped).
CREATE TABLE IF NOT EXISTS SSStatusTable (PortfolioID TEXT, StrategyID TEXT, VersionID TEXT, Status INTEGER,
  PRIMARY KEY (PortfolioID, StrategyID, VersionID));
-- The SOAP stand-in's tables (stubs/WebService): settings, layouts and form files, released client
-- versions, environments, strategies and their versions, the Studio's roles, solutions and modules,
-- and QuaveTro's version store.
CREATE TABLE IF NOT EXISTS gdts_websettings (SettingID TEXT PRIMARY KEY, SettingValue TEXT, Description TEXT);
CREATE TABLE IF NOT EXISTS gdts_usersettings (UserID TEXT, SettingID TEXT, SettingName TEXT, SettingValue TEXT, Description TEXT);
CREATE TABLE IF NOT EXISTS gdts_formlayout (ContentType TEXT, DTSUserID TEXT, FormLayout TEXT, UpdateTime TEXT, PRIMARY KEY (ContentType, DTSUserID));
CREATE TABLE IF NOT EXISTS gdts_formfile (RelativeFilePath TEXT PRIMARY KEY, FileContent BLOB);
CREATE TABLE IF NOT EXISTS DTSClientVersionTable (ClientVersion TEXT PRIMARY KEY, ReleaseTime TEXT, Description TEXT);
-- DTSDZHSystems.UpgradeFTPUserID: the environment's start settings the launcher reads, e.g. "l=1;f=1" (log-in type, accounts type).
CREATE TABLE IF NOT EXISTS DTSDZHSystems (DTSSystemID TEXT PRIMARY KEY, CompanyCode TEXT, DTSHostName TEXT, DTSHostIPPort TEXT, HostIp TEXT,
  HostPort TEXT, SSlPort TEXT, WebServicesURL TEXT, SCSSSL_CALP_SUBJECT TEXT, TestOrProduction TEXT, gDTSWebURL TEXT, StartArgument TEXT,
  SCSGUIEDIT_CALP_SUBJECT TEXT, SCSMONITOR_CALP_SUBJECT TEXT, UpgradePath TEXT, UpgradePathBack TEXT, GSPUpgradePath TEXT,
  UpgradeFTPUserID TEXT);
CREATE TABLE IF NOT EXISTS DTSDZHUsers (DZHAccount TEXT, DTSSystemID TEXT, DTSUserID TEXT, IsAvailable INTEGER);
CREATE TABLE IF NOT EXISTS gdts_strategy (MainID INTEGER PRIMARY KEY, StrategyGUID TEXT, StrategyName TEXT, CategoryID INTEGER, StrategyKind INTEGER,
  LastVersion TEXT, IsPublic INTEGER, DTSUserID TEXT, DZHUserID TEXT, Password TEXT, UpdateTime TEXT, CreateTime TEXT);
CREATE TABLE IF NOT EXISTS gdts_strategycategory (CategoryID INTEGER PRIMARY KEY, CategoryName TEXT, IconURL TEXT, Description TEXT, ParentID INTEGER,
  CreateTime TEXT, CreateUserID TEXT);
CREATE TABLE IF NOT EXISTS gdts_strategyversionhistory (StrategyVersionID INTEGER PRIMARY KEY, StrategyGUID TEXT, StrategyVersion TEXT,
  StrategyZIPFileName TEXT, StrategyZIPFile BLOB, Description TEXT, CreateTime TEXT);
CREATE TABLE IF NOT EXISTS gdts_strategy_map_serverpsv (MapID INTEGER PRIMARY KEY, StrategyGUID TEXT, StrategyVersion TEXT, PortfolioID_DTSServer TEXT,
  StrategyID_DTSServer TEXT, VersionID_DTSServer TEXT, PublishType_DTSServer TEXT, SVNVersion_DTSServer TEXT, DTSUserID TEXT, CreateTime TEXT);
CREATE TABLE IF NOT EXISTS gdts_strategyattachment (StrategyGUID TEXT, StrategyVersion TEXT, DTSUserID TEXT, FileName TEXT, FileContent BLOB,
  PRIMARY KEY (StrategyGUID, StrategyVersion, DTSUserID, FileName));
CREATE TABLE IF NOT EXISTS gdts_strategyaccountinfo (DTSUserID TEXT, PortfolioID TEXT, StrategyID TEXT, VersionID TEXT, AccountName TEXT,
  AccountType TEXT, SubAccountName TEXT);
CREATE TABLE IF NOT EXISTS gdts_backtest (StrategyGUID TEXT, StrategyVersion TEXT, BackTestZipFileName TEXT, FileContent BLOB, CreateTime TEXT);
CREATE TABLE IF NOT EXISTS gdts_systemstrategy (VersionID TEXT PRIMARY KEY, FileContent BLOB, CreateTime TEXT);
CREATE TABLE IF NOT EXISTS gdts_homepageimage (FileName TEXT PRIMARY KEY, FileContent BLOB);
CREATE TABLE IF NOT EXISTS gdts_role (RoleID INTEGER PRIMARY KEY, RoleName TEXT, Description TEXT);
CREATE TABLE IF NOT EXISTS gdts_role_map_dtsuser (RoleID INTEGER, DTSUserID TEXT, Description TEXT);
CREATE TABLE IF NOT EXISTS gdts_solution (SolutionID INTEGER PRIMARY KEY, DisplayName TEXT, IconURL TEXT, ReserveString TEXT, Description TEXT,
  CreateTime TEXT, ManagerID TEXT);
CREATE TABLE IF NOT EXISTS gdts_solutionrole (RoleSolutionID INTEGER PRIMARY KEY, RoleID INTEGER, SolutionID INTEGER, CanOpen INTEGER,
  CanDisplay INTEGER, SortOrder INTEGER, ReserveString TEXT, CreateTime TEXT);
CREATE TABLE IF NOT EXISTS gdts_module (ModuleID INTEGER PRIMARY KEY, DisplayName TEXT, IconURL TEXT, LogicModuleID TEXT, ReserveString TEXT,
  Description TEXT, CreateTime TEXT, CreateUserID TEXT);
CREATE TABLE IF NOT EXISTS gdts_modulerole (RoleModuleID INTEGER PRIMARY KEY, RoleID INTEGER, ModuleID INTEGER, CanOpen INTEGER, CanDisplay INTEGER,
  RoleSolutionID INTEGER, SortOrder INTEGER);
CREATE TABLE IF NOT EXISTS gdts_moduleitemrole (RoleModuleItemID INTEGER PRIMARY KEY, RoleModuleID INTEGER, RoleID INTEGER, IsVMLuaSS INTEGER,
  TemplateStrategyID TEXT, TemplateVersionID TEXT, PublishType TEXT, StrategyGUID TEXT, StrategyName TEXT, VMLuaSS_Version TEXT, DTSUserID TEXT,
  CanOpen INTEGER, CanDisplay INTEGER, IconURL TEXT, SortOrder INTEGER, ReserveString TEXT, Description TEXT, CreateTime TEXT);
CREATE TABLE IF NOT EXISTS gdts_module_item_dtsuser (UserModuleItemID INTEGER PRIMARY KEY, RoleModuleItemID INTEGER, RoleModuleID INTEGER,
  DTSUserID TEXT, IsVMLuaSS INTEGER, MapID INTEGER, PortfolioID_L2C TEXT, TemplateStrategyID TEXT, TemplateVersionID TEXT, PublishType TEXT,
  StrategyGUID TEXT, StrategyName TEXT, VMLuaSS_Version TEXT, CanOpen INTEGER, CanDisplay INTEGER, IconURL TEXT, SortOrder INTEGER,
  ReserveString TEXT, Description TEXT, CreateTime TEXT);
CREATE TABLE IF NOT EXISTS SVFileTable (Revision INTEGER PRIMARY KEY, Path TEXT, IsFolder INTEGER, Content BLOB, Message TEXT, CommitTime TEXT);
-- Part 004 (DataAccess): the tables its given SQL reads and writes for log-in, privileges, accounts,
-- clients, routes, the calendar, reference data, portfolios, schedules, layouts and the client log.
CREATE TABLE IF NOT EXISTS GroupTable (GroupID TEXT PRIMARY KEY, GroupName TEXT, LeaderUserID TEXT, BookingSysID TEXT, Remarks TEXT,
  CreateTime TEXT, CreateUser TEXT);
CREATE TABLE IF NOT EXISTS UserGroupTable (GroupID TEXT, UserID TEXT, CreateTime TEXT, TimeStamp TEXT, CreateUser TEXT);
CREATE TABLE IF NOT EXISTS UserAccessTable (UserID TEXT, AccessUserID TEXT, ReadRight TEXT, WriteRight TEXT, ReserveString TEXT,
  CreateTime TEXT, TimeStamp TEXT, CreateUser TEXT);
CREATE TABLE IF NOT EXISTS DTSFunctionListTable (FunctionID INTEGER PRIMARY KEY, FunctionName TEXT, Remarks TEXT, ReserveString TEXT,
  CreateTime TEXT, TimeStamp TEXT, CreateUser TEXT);
CREATE TABLE IF NOT EXISTS DTSFunctionPriviledgeTable (FunctionID INTEGER, UserID TEXT, GroupID TEXT, PriviledgeValue INTEGER, Remarks TEXT,
  CreateUser TEXT, CreateTime TEXT, TimeStamp TEXT);
CREATE TABLE IF NOT EXISTS ClientTable (ClientID TEXT PRIMARY KEY, ClientShortCode TEXT, ClientName TEXT, ClientShortName TEXT, LocationID TEXT,
  FIXDestinationID TEXT, SalesCode TEXT, CanCross TEXT, PriceDecimalPlace INTEGER, ReserveString TEXT, CreateTime TEXT, TimeStamp TEXT,
  MarginTradeFlag TEXT, ClientType TEXT, Password TEXT, CreateUser TEXT, DeleteFlag INTEGER, HedgeFlag TEXT, Currency TEXT, InvestorID TEXT,
  DefaultUserID TEXT);
CREATE TABLE IF NOT EXISTS AccountTable (AccountCode TEXT PRIMARY KEY, AccountName TEXT, AccountShortName TEXT, ClientID TEXT,
  ExternalAccountCode TEXT, OfficeCode TEXT, ReserveString TEXT, CreateTime TEXT, TimeStamp TEXT, Password TEXT, ClientNo TEXT,
  StockAccountSH TEXT, StockAccountSZ TEXT, DeleteFlag INTEGER, CreateUser TEXT);
CREATE TABLE IF NOT EXISTS BAMapTable (BAMapID TEXT PRIMARY KEY, KeyID1 TEXT, KeyValue1 TEXT, KeyID2 TEXT, KeyValue2 TEXT, KeyID3 TEXT,
  KeyValue3 TEXT, KeyID4 TEXT, KeyValue4 TEXT, KeyID5 TEXT, KeyValue5 TEXT, CreateTime TEXT, TimeStamp TEXT, CreateUser TEXT);
CREATE TABLE IF NOT EXISTS UserBAMapTable (UserID TEXT, BAMapID TEXT, ReserveString TEXT, CreateTime TEXT, TimeStamp TEXT, IndexOrder INTEGER,
  CreateUser TEXT);
CREATE TABLE IF NOT EXISTS FundStatusTable (AccountCode TEXT, UserID TEXT, OvernightDate TEXT, BasePriceLastPL REAL, BasePricePL REAL,
  AvailableFund REAL, FareTotal REAL, BailBalance REAL, CreditBalance REAL, CreditAmount REAL);
CREATE TABLE IF NOT EXISTS DestinationTable (DestinationNo TEXT PRIMARY KEY, DestinationName TEXT, SubjectName TEXT, OnlineOfflineType TEXT,
  MarketCode TEXT, ProgramID TEXT, MarketCategory TEXT, ReserveString TEXT, CreateTime TEXT, TimeStamp TEXT);
CREATE TABLE IF NOT EXISTS DestinationDecisionTable (ProductCode TEXT, MarketCode TEXT, MarketSystemCode TEXT, SystemID TEXT,
  CanOnlineSubmit TEXT, SenderID TEXT, DefaultDestinationNo TEXT, DestinationNo2 TEXT, DestinationNo3 TEXT, DestinationNo4 TEXT,
  DestinationNo5 TEXT, ReserveString TEXT, CreateTime TEXT, TimeStamp TEXT);
CREATE TABLE IF NOT EXISTS CalendarTable (Date TEXT PRIMARY KEY, DayOffFlag TEXT, Type TEXT, Comment TEXT, ReserveString TEXT,
  CreateTime TEXT, TimeStamp TEXT);
CREATE TABLE IF NOT EXISTS IssueMarketTable (IssueCode TEXT, MarketCode TEXT, MarketSystemCode TEXT, EvenLot INTEGER, CashDeliveryFlag TEXT,
  LoanableIssueFlag TEXT, MarginIssueFlag TEXT, ListedDate TEXT, MarketSectionCode TEXT, SessionPatternID INTEGER, ReserveString TEXT,
  ApplicationStopFlag TEXT, CreateTime TEXT, TimeStamp TEXT, PRIMARY KEY (IssueCode, MarketCode));
CREATE TABLE IF NOT EXISTS PortfolioContentTable (PortfolioID TEXT, ContentNo INTEGER, IssueCode TEXT, MarketCode TEXT, Quantity INTEGER,
  BuySell TEXT, Price TEXT, AccountCode TEXT);
CREATE TABLE IF NOT EXISTS DTSStrategyScheduleTable (PortfolioID TEXT, StrategyID TEXT, SVNVersion TEXT, StartSSTime TEXT, EndSSTime TEXT,
  OperationType TEXT, ReserveString TEXT, CreateTime TEXT, TimeStamp TEXT, SSOvernightFlag TEXT);
CREATE TABLE IF NOT EXISTS DTSStrategyPermissibleTable (OwnerID TEXT, StrategyID TEXT, Status INTEGER, PermitDealerID INTEGER);
CREATE TABLE IF NOT EXISTS DTSUserLayoutTable (UserID TEXT, LayoutID INTEGER, LayoutItemID INTEGER, Layout TEXT);
CREATE TABLE IF NOT EXISTS DTSUserLayoutStyleTable (UserID TEXT, LayoutID INTEGER, LayoutName TEXT);
CREATE TABLE IF NOT EXISTS InventoryHeaderTable (InventoryModelID TEXT PRIMARY KEY, ModelCode TEXT, ModelDescription TEXT, Owner TEXT,
  ReserveString TEXT, Ranking INTEGER, ModelType TEXT, BaseIndexCode TEXT);
CREATE TABLE IF NOT EXISTS InventoryOrderTable (InventoryModelID TEXT, InventoryOrderNo INTEGER, IssueCode TEXT, MarketCode TEXT,
  GeneralDouble1 REAL, Quantity INTEGER, BuySell TEXT, Price TEXT, AccountCode TEXT);
CREATE TABLE IF NOT EXISTS GlobalVariableTable (VariableName TEXT PRIMARY KEY, VariableValue TEXT, CreateTime TEXT, TimeStamp TEXT);
CREATE TABLE IF NOT EXISTS DTSClientLogTable (UserID TEXT, ClientIPAddress TEXT, OperationDetail TEXT, SQLStatement TEXT, CreateTime TEXT,
  ReserveString TEXT);
-- Part 006 (VELRITOR) through 004: the assignment wizard's schedules, the monitor style items it copies,
-- and the published versions of a strategy that version upgrade and re-publishing choose from.
CREATE TABLE IF NOT EXISTS RALMEDEXStrategyScheduleTable (PortfolioID TEXT, StrategyID TEXT, SVNVersion TEXT, StartSSTime TEXT,
  EndSSTime TEXT, OperationType TEXT, ReserveString TEXT, CreateTime TEXT, TimeStamp TEXT, SSOvernightFlag TEXT);
CREATE TABLE IF NOT EXISTS StrategyMonitorStyleTable (StrategyID TEXT, SMStyleItemID TEXT, ImageAttachID TEXT, ImgFileName TEXT,
  SMXMLAttachID TEXT, XMLFileName TEXT, Description TEXT);
CREATE TABLE IF NOT EXISTS DTSStrategyTable (StrategyID TEXT, SVNVersion TEXT, StrategyType INTEGER, PublishFlag INTEGER,
  Description TEXT, ReleaseNo TEXT, ReleaseNote TEXT, CreateTime TEXT, PRIMARY KEY (StrategyID, SVNVersion));
-- Studio (024): how an environment is logged in to ("0": the Studio's own log-in dialog against
-- UserTable; "1" or none: through the control bar VELRITOR), a column of the environment list.
CREATE TABLE IF NOT EXISTS DTSDZHSystemsLogin (DTSSystemID TEXT PRIMARY KEY, NeedLogin TEXT);
-- The in-events a running strategy took in (the event server stand-in keeps those it has no answer for).
CREATE TABLE IF NOT EXISTS StandInInEventTable (PortfolioID TEXT, StrategyID TEXT, VersionID TEXT, EventID TEXT, FieldName TEXT, FieldValue TEXT);
-- Part 017 (Lua editor): the versions of strategies (CodeType 2) and shared functions (1) with their
-- code (G03, G05, G55), and the shared functions' list (G11).
CREATE TABLE IF NOT EXISTS StandInCodeTable (CodeType TEXT, CodeID TEXT, VersionID INTEGER, UserID TEXT, CommitTime TEXT, Message TEXT,
  Code TEXT, PRIMARY KEY (CodeType, CodeID, VersionID));
CREATE TABLE IF NOT EXISTS StandInFunctionTable (FunctionName TEXT PRIMARY KEY, Description TEXT, Category TEXT, UserID TEXT, PublicType TEXT);
-- The monitor control's licence seats in use (the licence manager lists and frees them;
-- no licence is kept here: DTSLicenseDataTable stays empty, so no key is known).
CREATE TABLE IF NOT EXISTS DTSVerifyLicenseTable (LicenseKey TEXT, LoginUserID TEXT, LoginTime TEXT, LastHeartBeatTime TEXT, CPUID TEXT, SessionID TEXT);
CREATE TABLE IF NOT EXISTS DTSLicenseDataTable (LicenseOrgID TEXT, LicenseKey TEXT, CreateTime TEXT, EffectiveDays INTEGER);
-- The reference data the control bar caches at log-in (DB\*.xml, refreshed by TimeStamp).
CREATE TABLE IF NOT EXISTS IssueMasterTable (IssueCode TEXT PRIMARY KEY, IssueShortName TEXT, IssueShortLocalName TEXT, IssueLongName TEXT,
  IssueLongLocalName TEXT, ProductCode TEXT, Currency TEXT, MarketSectorCode TEXT, PriorMarket TEXT, UnderlyingAssetCode TEXT, PutCall TEXT,
  ContractMonth TEXT, OtherContractMonth TEXT, StrikePrice REAL, ExpirationDate TEXT, FaceValue REAL, EstimateFaceValue REAL,
  NearMonthIssueCode TEXT, OtherMonthIssueCode TEXT, GrantedRatio REAL, UnderlyingIssueCode TEXT, ExRightsDate TEXT, ReserveString TEXT,
  CreateTime TEXT, Shares REAL, Status TEXT, UnitAmount REAL, AmountLeast REAL, AmountMost REAL, BalanceMost REAL, Tick REAL,
  RaisingLimitRate REAL, DecliningLimitRate REAL, FareRule TEXT, PromptRule TEXT, TradingMonth TEXT, OpenDropFareRatio REAL,
  OpenDropFareBalance REAL, DropCuFareRatio REAL, DropCuFareBalance REAL, DeliverFareRatio REAL, DeliverFareBalance REAL,
  SpeculationBailRatio REAL, SpeculationBailBalance REAL, HedgeBailRatio REAL, HedgeBailBalance REAL, ContractSize REAL, TimeStamp TEXT);
CREATE TABLE IF NOT EXISTS MarketCodeTable (MarketCode TEXT PRIMARY KEY, MarketAbbrName TEXT, MarketAbbrLocalName TEXT, MarketShortName TEXT,
  MarketShortLocalName TEXT, MarketLongName TEXT, MarketLongLocalName TEXT, TimeStamp TEXT);
CREATE TABLE IF NOT EXISTS ProductMasterTable (ProductCode TEXT, MarketCode TEXT, UnderlyingAssetCode TEXT, PriceExponent INTEGER, TimeStamp TEXT);
CREATE TABLE IF NOT EXISTS IndexHeaderTable (IndexCode TEXT PRIMARY KEY, IndexShortLocalName TEXT, TimeStamp TEXT);
CREATE TABLE IF NOT EXISTS PriceTickTable (ProductCode TEXT, MarketCode TEXT, UnderlyingAssetCode TEXT, LowerRange REAL, UpperRange REAL,
  Tick REAL, ReserveString TEXT, TimeStamp TEXT);
-- The USB keys bound to users (InitET99Form.cs, LoginDialog_Web.cs, FrmModifyPassword.cs); ships empty, no key is bound:
CREATE TABLE IF NOT EXISTS dtsuseridusbinfo (DTSUserID TEXT, USBPID TEXT, USBKeyID INTEGER, USBSN TEXT, USBSOPIN TEXT, USBUserPIN TEXT);
