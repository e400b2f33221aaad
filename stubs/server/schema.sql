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
  PropertyFileName TEXT, ReserveString TEXT);
CREATE TABLE IF NOT EXISTS DTSEventTable (StrategyID TEXT, SVNVersion TEXT, EventID TEXT, EventType TEXT, DataType INTEGER, Description TEXT);
CREATE TABLE IF NOT EXISTS DTSEventFieldTable (StrategyID TEXT, SVNVersion TEXT, EventID TEXT, FieldName TEXT, FieldType TEXT,
  Size INTEGER, NullAllowed TEXT, IsKey TEXT, Description TEXT);
CREATE TABLE IF NOT EXISTS DTSLoginHistoryTable (UserID TEXT, LoginTime TEXT, LoginIP TEXT, LoginSequence TEXT);
-- The stand-in's own: which strategies run on its strategy server, and the out-event values they publish.
CREATE TABLE IF NOT EXISTS SSStatusTable (PortfolioID TEXT, StrategyID TEXT, VersionID TEXT, Status INTEGER,
  PRIMARY KEY (PortfolioID, StrategyID, VersionID));
CREATE TABLE IF NOT EXISTS StandInOutEventTable (StrategyID TEXT, EventID TEXT, FieldName TEXT, FieldType TEXT, FieldValue TEXT);
