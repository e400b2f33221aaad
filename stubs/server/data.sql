-- A small data set for tries. The log-in strategy (LOGINSS / LoginSS / 1_1) runs on the server side; the
-- client finds its version in DTSUserPortfolioStrategyTable (the versions that end in _1).
-- "keyuser" has a USB key bound, so the client's USB-key gate applies to it.
-- Their passwords have been changed (PasswordState 1): LoginSS asks a user whose PasswordState is 0 after a first log-in (LoginState 1) to change it (ReplyStatus 5).
-- Passwords are kept as the client encodes them (CommonClass.EncryptPassward): demo123, key123, admin999 (user 999 below) and
-- the investor INV001's trading password c001; the server's DTSClientEncryptPassword 1 has the client send them so encoded.
INSERT OR IGNORE INTO UserTable VALUES ('demo', 'Demo Trader', 'ZECU811', '1', '2024-01-02 09:00:00');
INSERT OR IGNORE INTO UserTable VALUES ('keyuser', 'Key User', 'SEQ370', '1', '2024-01-02 09:00:00');
INSERT OR IGNORE INTO GlobalVariableTable VALUES ('DTSClientEncryptPassword', '1', '2024-01-02 09:00:00', '2024-01-02 09:00:00');
INSERT OR IGNORE INTO UserStateTable VALUES ('demo', 1, '1', 0, '', '', '', '2024-01-02 09:00:00', '0');
INSERT OR IGNORE INTO UserStateTable VALUES ('keyuser', 1, '1', 0, '', '', 'K-0001', '2024-01-02 09:00:00', '1');
INSERT OR IGNORE INTO DTSStrategyListTable VALUES ('LoginSS', 'Log-in service', 'Checks users and log-ins', '9', 'admin', '0', '0', '', '1', '2024-01-02 09:00:00');
INSERT OR IGNORE INTO DTSStrategyListTable VALUES ('S1001', 'Moving average cross', 'Buys when the short average crosses above the long one', '1', 'demo', '0', '0', '', '1', '2024-01-02 09:00:00');
INSERT OR IGNORE INTO DTSStrategyListTable VALUES ('S1002', 'Spread watch', 'Watches the spread of two contracts', '2', 'demo', '1', '0', '', '1', '2024-01-02 09:00:00');
INSERT INTO PortfolioPageTable SELECT 1, 'Main', 'demo', -1 WHERE NOT EXISTS (SELECT 1 FROM PortfolioPageTable);
INSERT OR IGNORE INTO DTSPortfolioTable VALUES ('P1', 'P1', 'Demo portfolio', 'demo', '', '0', 1, 1, '', 0);
INSERT INTO DTSUserPortfolioStrategyTable (UserID, PortfolioID, StrategyID, SVNVersion, PropertyFileName, ReserveString) SELECT 'admin', 'LOGINSS', 'LoginSS', '1_1', '', ''
  WHERE NOT EXISTS (SELECT 1 FROM DTSUserPortfolioStrategyTable WHERE PortfolioID = 'LOGINSS');
INSERT INTO DTSUserPortfolioStrategyTable (UserID, PortfolioID, StrategyID, SVNVersion, PropertyFileName, ReserveString) SELECT 'demo', 'P1', 'S1001', '1', '', ''
  WHERE NOT EXISTS (SELECT 1 FROM DTSUserPortfolioStrategyTable WHERE StrategyID = 'S1001');
INSERT INTO DTSUserPortfolioStrategyTable (UserID, PortfolioID, StrategyID, SVNVersion, PropertyFileName, ReserveString) SELECT 'demo', 'P1', 'S1002', '1', '', ''
  WHERE NOT EXISTS (SELECT 1 FROM DTSUserPortfolioStrategyTable WHERE StrategyID = 'S1002');
INSERT OR IGNORE INTO SSStatusTable VALUES ('LOGINSS', 'LoginSS', '1_1', 1);
INSERT OR IGNORE INTO SSStatusTable VALUES ('P1', 'S1001', '1', 2);
INSERT OR IGNORE INTO SSStatusTable VALUES ('P1', 'S1002', '1', 2);
INSERT INTO DTSEventTable SELECT 'S1001', '1', 'PositionEvent', 'OUT', 0, 'Position of the strategy'
  WHERE NOT EXISTS (SELECT 1 FROM DTSEventTable WHERE StrategyID = 'S1001' AND EventID = 'PositionEvent');
INSERT INTO DTSEventFieldTable SELECT * FROM (
  SELECT 'S1001', '1', 'PositionEvent', 'IssueCode', 'char', 16, '0', '1', 'Contract'
  UNION ALL SELECT 'S1001', '1', 'PositionEvent', 'Quantity', 'int', 4, '0', '0', 'Lots held'
  UNION ALL SELECT 'S1001', '1', 'PositionEvent', 'AvgPrice', 'double', 8, '0', '0', 'Average price'
  UNION ALL SELECT 'LoginSS', '1_1', 'RequestReplyEvent', 'ReplyStatus', 'char', 4, '0', '0', '0 valid, 1 no such user, 2 wrong password, 3 locked'
  UNION ALL SELECT 'LoginSS', '1_1', 'SMRequestReplyEvent', 'ReplyStatus', 'char', 4, '0', '0', '0 valid, 1 not logged in')
  WHERE NOT EXISTS (SELECT 1 FROM DTSEventFieldTable);
-- For the SOAP stand-in: one environment on this machine (its host list ip:port:sslport, as the launcher hands
-- it to the control bar), the demo user's strategy and its version.
-- No client version is released (DTSClientVersionTable stays empty), so the version gate stays shut.
INSERT OR IGNORE INTO DTSDZHSystems VALUES ('1', 'DEMO', 'Demo environment', '127.0.0.1:9300:9301', '127.0.0.1', '9300', '9301',
  'http://127.0.0.1:8080/WebServices4SLSM.asmx', '', '0', '', '', 'SCSGUIEDIT', 'SCSMONITOR', '', '', '', '');
INSERT INTO DTSDZHUsers SELECT 'demo', '1', 'demo', 1 WHERE NOT EXISTS (SELECT 1 FROM DTSDZHUsers WHERE DZHAccount = 'demo');
INSERT INTO DTSDZHUsers SELECT 'dts123456', '1', '999', 1 WHERE NOT EXISTS (SELECT 1 FROM DTSDZHUsers WHERE DZHAccount = 'dts123456');
INSERT OR IGNORE INTO gdts_strategycategory VALUES (1, 'Trend', '', 'Trend-following strategies', 0, '2024-01-02 09:00:00', 'admin');
INSERT OR IGNORE INTO gdts_strategy VALUES (1, 'db5f48ecde164902997deb77029d9e3b', 'Moving average cross', 1, 0, '1', 0, 'demo', 'demo', '',
  '2024-01-02 09:00:00', '2024-01-02 09:00:00');
INSERT OR IGNORE INTO gdts_strategy_map_serverpsv VALUES (1, 'db5f48ecde164902997deb77029d9e3b', '1', 'P1', 'S1001', '1', '0', '1', 'demo',
  '2024-01-02 09:00:00');
-- The Studio's backtest (策略回测 1.0.0801, the same GUID) runs on the server as P1/S1001/1.
INSERT OR IGNORE INTO gdts_strategy_map_serverpsv VALUES (0, 'db5f48ecde164902997deb77029d9e3b', '1.0.0801', 'P1', 'S1001', '1', '0', '1', 'demo',
  '2024-01-02 09:00:00');
INSERT OR IGNORE INTO gdts_websettings VALUES ('2', '', 'Users who may update the system strategies');
-- Part 004 (DataAccess): a group with its privileges, an account and its client, a route, the calendar.
INSERT OR IGNORE INTO GroupTable VALUES ('1', 'Traders', 'demo', '', '', '2024-01-02 09:00:00', 'admin');
INSERT INTO UserGroupTable SELECT '1', 'demo', '2024-01-02 09:00:00', '2024-01-02 09:00:00', 'admin'
  WHERE NOT EXISTS (SELECT 1 FROM UserGroupTable);
INSERT OR IGNORE INTO DTSFunctionListTable VALUES (506, 'Privileges', '', '', '2024-01-02 09:00:00', '2024-01-02 09:00:00', 'admin');
INSERT OR IGNORE INTO DTSFunctionListTable VALUES (601, 'Order templates', '', '', '2024-01-02 09:00:00', '2024-01-02 09:00:00', 'admin');
INSERT INTO DTSFunctionPriviledgeTable SELECT 601, '-1', '1', 1, '', 'admin', '2024-01-02 09:00:00', '2024-01-02 09:00:00'
  WHERE NOT EXISTS (SELECT 1 FROM DTSFunctionPriviledgeTable);
INSERT OR IGNORE INTO ClientTable (ClientID, ClientName, Password, DeleteFlag, HedgeFlag, Currency, InvestorID, DefaultUserID)
  VALUES ('C001', 'Demo Client', 'A003', 0, '1', 'CNY', 'INV001', 'demo');
INSERT OR IGNORE INTO AccountTable (AccountCode, AccountName, AccountShortName, ClientID, DeleteFlag)
  VALUES ('A001', 'Demo Account', 'Demo', 'C001', 0);
INSERT OR IGNORE INTO BAMapTable (BAMapID, KeyID1, KeyValue1) VALUES ('A001', '5', 'A001');
INSERT INTO UserBAMapTable SELECT 'demo', 'A001', '', '2024-01-02 09:00:00', '2024-01-02 09:00:00', 1, 'admin'
  WHERE NOT EXISTS (SELECT 1 FROM UserBAMapTable);
INSERT OR IGNORE INTO DestinationTable (DestinationNo, DestinationName, OnlineOfflineType, MarketCode) VALUES ('1', 'CFFEX route', '1', 'CF');
INSERT OR IGNORE INTO CalendarTable (Date, DayOffFlag, Type) VALUES ('20240101', '1', '0');
INSERT OR IGNORE INTO CalendarTable (Date, DayOffFlag, Type) VALUES ('20240102', '0', '0');
INSERT OR IGNORE INTO IssueMarketTable (IssueCode, MarketCode, MarketSystemCode, EvenLot, TimeStamp)
  VALUES ('IF2401', 'CF', '1', 1, '2024-01-02 09:00:00');
-- Part 006 (VELRITOR) through 004: two published versions of S1001, so a portfolio on version 1 can be upgraded.
INSERT OR IGNORE INTO DTSStrategyTable VALUES ('S1001', '1', 1, 1, 'First release', '1', '', '2024-01-02 09:00:00');
INSERT OR IGNORE INTO DTSStrategyTable VALUES ('S1001', '2', 1, 1, 'Wider stop', '2', '', '2024-02-01 09:00:00');
-- Studio (024): the demo environment is logged in to by the Studio's own dialog; the administrator
-- (user 999, the suite's admin ID) for the maintenance tools. No account is marked available, so the
-- environment's expiry gate stays shut.
INSERT OR IGNORE INTO DTSDZHSystemsLogin VALUES ('1', '0');
INSERT OR IGNORE INTO UserTable VALUES ('999', 'Administrator', 'CFCAK453', '0', '2024-01-02 09:00:00');
-- Studio (024): the demo environment's web platform's address (the environment tree fetches the category icons beside it)
UPDATE DTSDZHSystems SET gDTSWebURL = 'http://127.0.0.1:8080/client.aspx' WHERE DTSSystemID = '1' AND gDTSWebURL = '';
-- Part 006 (VELRITOR): the server's global settings the control bar loads at its first connection.
INSERT OR IGNORE INTO GlobalVariableTable VALUES ('LoginPSV', 'LOGINSS,LoginSS', '2024-01-02 09:00:00', '2024-01-02 09:00:00');
-- the stand-in's database type for the client's SQL. Of the dialects the client writes,
-- the ORACLE forms are the ones its SQLite runs (the calendar's Date column; the timestamp sync and
-- the client log's to_timestamp/to_date, registered in Server/AdminAnswers.cs); the SYBASE forms
-- use CONVERT(type, ...) and a DTSDate column, which it can't.
INSERT OR IGNORE INTO GlobalVariableTable VALUES ('ServerDataBaseType', 'ORACLE', '2024-01-02 09:00:00', '2024-01-02 09:00:00');
-- Part 006 (VELRITOR): the demo user's last log-in, which the control bar asks LoginSS for and shows.
INSERT INTO DTSLoginHistoryTable SELECT 'demo', '10.0.0.7', 'LoginId:demo;LocalIP=10.0.0.7', 'seed', '2024-01-02 09:00:00', '', '2024-01-02 09:00:00', ''
  WHERE NOT EXISTS (SELECT 1 FROM DTSLoginHistoryTable WHERE UserID = 'demo');
-- Part 017 (Lua editor): two versions of S1001, one of S1002, and the shared functions they call.
INSERT OR IGNORE INTO StandInCodeTable VALUES ('2', 'S1001', 1, 'demo', '2024-01-02 09:00:00', 'First release',
  'function OnBar(bar)
  if CrossOver(bar.short, bar.long) then
    Buy(1)
  end
end
');
INSERT OR IGNORE INTO StandInCodeTable VALUES ('2', 'S1001', 2, 'demo', '2024-02-01 09:00:00', 'Wider stop',
  'local stop = 0.02
function OnBar(bar)
  if CrossOver(bar.short, bar.long) then
    Buy(1, bar.close * (1 - stop))
  end
end
');
INSERT OR IGNORE INTO StandInCodeTable VALUES ('2', 'S1002', 1, 'demo', '2024-01-02 09:00:00', 'First release',
  'function OnTick(a, b)
  Log(Spread(a, b))
end
');
INSERT OR IGNORE INTO StandInCodeTable VALUES ('1', 'CrossOver', 1, 'demo', '2024-01-02 09:00:00', 'First release',
  'function CrossOver(a, b)
  return a > b
end
');
INSERT OR IGNORE INTO StandInCodeTable VALUES ('1', 'Spread', 1, 'admin', '2024-01-02 09:00:00', 'First release',
  'function Spread(a, b)
  return a.price - b.price
end
');
INSERT OR IGNORE INTO StandInFunctionTable VALUES ('CrossOver', 'True when the first value is above the second', 'Signals', 'demo', '0');
INSERT OR IGNORE INTO StandInFunctionTable VALUES ('Spread', 'Price difference of two quotes', 'Prices', 'admin', '1');
-- The admin demo reads and writes his own account's strategies (the strategy assignment
-- wizard lists the users the admin may read).
INSERT INTO UserAccessTable (UserID, AccessUserID, ReadRight, WriteRight, ReserveString, CreateTime, TimeStamp, CreateUser)
  SELECT 'demo', 'demo', '1', '1', '', '2024-01-02 09:00:00', '2024-01-02 09:00:00', 'admin'
  WHERE NOT EXISTS (SELECT 1 FROM UserAccessTable WHERE UserID = 'demo' AND AccessUserID = 'demo');
-- The index future the stand-in quotes, as the reference data names it.
INSERT OR IGNORE INTO IssueMasterTable (IssueCode, IssueShortName, IssueShortLocalName, ProductCode, Currency, PriorMarket, UnderlyingAssetCode, Tick, ContractSize, TimeStamp)
  VALUES ('IF2401', 'IF2401', '沪深300指数期货2401', '31', 'CNY', 'CF', 'IF', 0.2, 300, '2024-01-02 09:00:00');
INSERT OR IGNORE INTO MarketCodeTable VALUES ('CF', 'CFFEX', '中金所', 'CFFEX', '中金', 'China Financial Futures Exchange', '中国金融期货交易所', '2024-01-02 09:00:00');
INSERT OR IGNORE INTO ProductMasterTable SELECT '31', 'CF', 'IF', 1, '2024-01-02 09:00:00' WHERE NOT EXISTS (SELECT 1 FROM ProductMasterTable);
INSERT INTO PriceTickTable (ProductCode, MarketCode, UnderlyingAssetCode, LowerRange, UpperRange, Tick, ReserveString, TimeStamp)
  SELECT '31', 'CF', 'IF', 0, 99999, 0.2, '', '2024-01-02 09:00:00' WHERE NOT EXISTS (SELECT 1 FROM PriceTickTable);
-- a stock for baskets (listed a day later than the future)
INSERT OR IGNORE INTO IssueMasterTable (IssueCode, IssueShortName, IssueShortLocalName, ProductCode, Currency, PriorMarket, UnderlyingAssetCode, Tick, TimeStamp)
  VALUES ('600000', 'SPDB', '浦发银行', '10', 'CNY', 'SH', '', 0.01, '2024-01-03 09:00:00');
INSERT INTO IssueMarketTable (IssueCode, MarketCode, MarketSystemCode, EvenLot, TimeStamp)
  SELECT '600000', 'SH', '1', 100, '2024-01-03 09:00:00' WHERE NOT EXISTS (SELECT 1 FROM IssueMarketTable WHERE IssueCode = '600000');
INSERT OR IGNORE INTO MarketCodeTable VALUES ('SH', 'SSE', '上证', 'SSE', '上证', 'Shanghai Stock Exchange', '上海证券交易所', '2024-01-03 09:00:00');
INSERT INTO ProductMasterTable SELECT '10', 'SH', '', -2, '2024-01-03 09:00:00' WHERE NOT EXISTS (SELECT 1 FROM ProductMasterTable WHERE ProductCode = '10');
-- S1001's monitor layout (G37/G19, Server/ChartAnswers.cs), its lays taking the out-events of the monitor's own strategy
-- ($PortfolioID/$StrategyID/$VersionID, as the designer sets a lay): the StockChartX chart of its bars (lay type 1), the position
-- table of its PositionEvent out-events (a HeadName without ColumnWidth is a hidden column, BaseDGV.InitComponents.cs:329), the standard
-- trader panel (its buy or sell goes to S1001 as its PlaceOrder in-event), the account statement (report 1: S1001 answers
-- QueryStatement with Statement and lists its users' accounts as StatementAccount, Server/TraderAnswers.cs) and the password change (功能 → 修改密码: ModifyPassWordMenu).
INSERT OR IGNORE INTO StandInCodeTable VALUES ('3', 'P1.S1001.1', 1, 'demo', '2024-01-02 09:00:00', 'Moving average cross', '<?xml version="1.0" encoding="utf-8"?>
<allWorkSpace>
  <workSpace>
    <WorkSpaceID>Main</WorkSpaceID>
    <Title>Moving average cross</Title>
    <ModifyPassWordMenu>1</ModifyPassWordMenu>
    <LuaScript><![CDATA[
function OnPosition(position) RefreshGraph("Chart.1", {["1"] = position.IssueCode}) end
RegistOutEvent("$PortfolioID", "$StrategyID", "$VersionID", "PositionEvent", "", "", "OnPosition")
]]></LuaScript>
    <splitterWndFrames rowCount="4" colCount="1">
      <splitterWnd wndID="Chart" rowIndex="0" colIndex="0" rowHeight="25" colWidth="100" />
      <splitterWnd wndID="Position" rowIndex="1" colIndex="0" rowHeight="15" colWidth="100" />
      <splitterWnd wndID="Trader" rowIndex="2" colIndex="0" rowHeight="45" colWidth="100" />
      <splitterWnd wndID="Statement" rowIndex="3" colIndex="0" rowHeight="15" colWidth="100" />
    </splitterWndFrames>
    <OutEventList>
      <Event><Name>PositionEvent</Name><EventID>PositionEvent</EventID></Event>
      <Event><Name>StandardTraderEntryAccount</Name><EventID>StandardTraderEntryAccount</EventID><PortfolioID>$PortfolioID</PortfolioID><StrategyID>$StrategyID</StrategyID><VersionID>$VersionID</VersionID></Event>
    </OutEventList>
    <InEventList>
      <InEvent><InEventID>StandardTraderEntryAccount</InEventID><EventID>StandardTraderEntryAccount</EventID><PortfolioID>$PortfolioID</PortfolioID><StrategyID>$StrategyID</StrategyID><VersionID>$VersionID</VersionID></InEvent>
      <InEvent><InEventID>StandardTraderEntryOrderEntry</InEventID><EventID>PlaceOrder</EventID><PortfolioID>$PortfolioID</PortfolioID><StrategyID>$StrategyID</StrategyID><VersionID>$VersionID</VersionID></InEvent>
    </InEventList>
    <ReportConfigList>
      <Report_Config><ReportID>1</ReportID><Report_Title>Statement</Report_Title>
        <ReportFieldGroup><GroupTitle>Funds</GroupTitle><FieldMap><Name>Fund</Name><Title>Available</Title><LineWidth>1</LineWidth></FieldMap></ReportFieldGroup>
        <ReportTableField><Name>Trades</Name><Title>Positions</Title><Columns><Column>Issue</Column><ColumnID>1</ColumnID><Column>Lots</Column><ColumnID>2</ColumnID></Columns><Statistic></Statistic></ReportTableField>
        <MenuBar><Visible>1</Visible><InEvent><EventID>QueryStatement</EventID><PortfolioID>$PortfolioID</PortfolioID><StrategyID>$StrategyID</StrategyID><VersionID>$VersionID</VersionID></InEvent>
          <OutEvent><EventID>StatementAccount</EventID><PortfolioID>$PortfolioID</PortfolioID><StrategyID>$StrategyID</StrategyID><VersionID>$VersionID</VersionID></OutEvent></MenuBar>
        <ResultBrowser><InEvent><EventID>QueryStatement</EventID><PortfolioID>$PortfolioID</PortfolioID><StrategyID>$StrategyID</StrategyID><VersionID>$VersionID</VersionID></InEvent>
          <OutEvent><EventID>Statement</EventID><PortfolioID>$PortfolioID</PortfolioID><StrategyID>$StrategyID</StrategyID><VersionID>$VersionID</VersionID></OutEvent></ResultBrowser>
      </Report_Config>
    </ReportConfigList>
    <sub>
      <SplitterWndID>Chart</SplitterWndID><SubID>Chart</SubID><BgColor>RGB(0,0,0)</BgColor>
      <lay><LayID>1</LayID><LayName>KLine</LayName><GraphOrTable>1</GraphOrTable><EventID>KLine</EventID><PortfolioID>$PortfolioID</PortfolioID><StrategyID>$StrategyID</StrategyID><VersionID>$VersionID</VersionID><BgColor>RGB(0,0,0)</BgColor>
        <DrawTxtFont><Color>RGB(255,255,255)</Color><Type>Arial</Type><Size>9</Size></DrawTxtFont><Position><Size><W>100</W><H>100</H></Size></Position>
        <Condition><Name>TimeKey</Name></Condition><Condition><Name>Open</Name></Condition><Condition><Name>High</Name></Condition>
        <Condition><Name>Low</Name></Condition><Condition><Name>Close</Name></Condition>
        <Graph><XFieldIndex>0;</XFieldIndex><Shape><ShapeType>2</ShapeType>
          <DrawPointIndex><Value>1</Value></DrawPointIndex><DrawPointIndex><Value>2</Value></DrawPointIndex>
          <DrawPointIndex><Value>3</Value></DrawPointIndex><DrawPointIndex><Value>4</Value></DrawPointIndex>
          <DrawShapeElement><Name>Line</Name><LineColor>RGB(255,255,255)</LineColor><LineWidth>1</LineWidth></DrawShapeElement>
          <DrawShapeElement><Name>Up</Name><LineColor>RGB(255,0,0)</LineColor><LineWidth>1</LineWidth></DrawShapeElement>
          <DrawShapeElement><Name>Down</Name><LineColor>RGB(0,255,0)</LineColor><LineWidth>1</LineWidth></DrawShapeElement>
        </Shape></Graph></lay>
    </sub>
    <sub>
      <SplitterWndID>Position</SplitterWndID><SubID>Position</SubID><BgColor>RGB(0,0,0)</BgColor>
      <lay><LayID>2</LayID><LayName>Position</LayName>
        <DrawTxtFont><Color>RGB(255,255,255)</Color><Type>Arial</Type><Size>9</Size></DrawTxtFont>
        <GraphOrTable>0</GraphOrTable><PortfolioID>$PortfolioID</PortfolioID><StrategyID>$StrategyID</StrategyID><VersionID>$VersionID</VersionID>
        <EventID>PositionEvent</EventID>
        <Table><Name>PositionTable</Name>
          <HeadName><Field>IssueCode</Field><NewName>IssueCode</NewName><Key>1</Key><ColumnWidth>80</ColumnWidth></HeadName>
          <HeadName><Field>Quantity</Field><NewName>Quantity</NewName><ColumnWidth>80</ColumnWidth></HeadName>
          <HeadName><Field>AvgPrice</Field><NewName>AvgPrice</NewName><ColumnWidth>80</ColumnWidth></HeadName>
        </Table></lay>
    </sub>
    <sub>
      <SplitterWndID>Trader</SplitterWndID><SubID>Trader</SubID><BgColor>RGB(0,0,0)</BgColor>
      <lay><LayID>3</LayID><LayName>Trader</LayName><BgColor>RGB(0,0,0)</BgColor><GraphOrTable>2</GraphOrTable><EventID>StandardTraderEntry</EventID><DrawTxtFont><Color>RGB(0,0,0)</Color><Type>Arial</Type><Size>9</Size></DrawTxtFont></lay>
    </sub>
    <sub>
      <SplitterWndID>Statement</SplitterWndID><SubID>Statement</SubID><BgColor>RGB(0,0,0)</BgColor>
      <lay><LayID>4</LayID><LayName>Statement</LayName><GraphOrTable>3</GraphOrTable><ReportID>1</ReportID></lay>
    </sub>
  </workSpace>
</allWorkSpace>
');
-- LoginSS's kick-out, log-out and the monitor's log-in check. The server's settings turn on the
-- kick-out of a user's earlier log-ins and the strategy monitor's check with LoginSS; the log-in strategy
-- lists the out-event UserKickOut and the in-event UserLogout that the control bar looks for before it
-- registers for the one and sends the other.
INSERT OR IGNORE INTO GlobalVariableTable VALUES ('EnableUserKick', '1', '2024-01-02 09:00:00', '2024-01-02 09:00:00');
INSERT OR IGNORE INTO GlobalVariableTable VALUES ('IsSMCheckLoginSS', '1', '2024-01-02 09:00:00', '2024-01-02 09:00:00');
INSERT INTO DTSEventTable SELECT 'LoginSS', '1_1', 'UserKickOut', 'OUT', 0, 'A later log-in of the user ends this one'
  WHERE NOT EXISTS (SELECT 1 FROM DTSEventTable WHERE StrategyID = 'LoginSS' AND EventID = 'UserKickOut');
INSERT INTO DTSEventTable SELECT 'LoginSS', '1_1', 'UserLogout', 'IN', 0, 'The user logs out'
  WHERE NOT EXISTS (SELECT 1 FROM DTSEventTable WHERE StrategyID = 'LoginSS' AND EventID = 'UserLogout');
-- LoginSS takes the refresh of a user's cash data (RefreshUserCashData), which a password change sends once
-- LoginSS lists it.
INSERT INTO DTSEventTable SELECT 'LoginSS', '1_1', 'RefreshUserCashData', 'IN', 0, 'Refreshes the user''s cash data'
  WHERE NOT EXISTS (SELECT 1 FROM DTSEventTable WHERE StrategyID = 'LoginSS' AND EventID = 'RefreshUserCashData');
-- A trader panel in S1001's monitor. The available fund of the demo user's account, from which the strategy
-- server works out the panel's buyable lots, and S1001's order in-event (PlaceOrder), as the panel's buy or sell fills it.
INSERT INTO FundStatusTable (AccountCode, UserID, OvernightDate, AvailableFund) SELECT 'A001', 'demo', '20240131', 1000000
  WHERE NOT EXISTS (SELECT 1 FROM FundStatusTable WHERE AccountCode = 'A001');
INSERT INTO DTSEventTable SELECT 'S1001', '1', 'PlaceOrder', 'IN', 0, 'An order from the monitor'
  WHERE NOT EXISTS (SELECT 1 FROM DTSEventTable WHERE StrategyID = 'S1001' AND EventID = 'PlaceOrder');
INSERT INTO DTSEventFieldTable SELECT * FROM (
  SELECT 'S1001', '1', 'PlaceOrder', 'IssueCode', 'char', 16, '0', '1', 'Contract'
  UNION ALL SELECT 'S1001', '1', 'PlaceOrder', 'BuySell', 'char', 1, '0', '0', '3 buy, 1 sell'
  UNION ALL SELECT 'S1001', '1', 'PlaceOrder', 'OpenClose', 'char', 1, '0', '0', '0 open, 1 close'
  UNION ALL SELECT 'S1001', '1', 'PlaceOrder', 'Quantity', 'int', 4, '0', '0', 'Lots'
  UNION ALL SELECT 'S1001', '1', 'PlaceOrder', 'Price', 'double', 8, '0', '0', 'Limit price')
  WHERE NOT EXISTS (SELECT 1 FROM DTSEventFieldTable WHERE StrategyID = 'S1001' AND EventID = 'PlaceOrder');
-- A home-page template image the Studio's maintenance dialog fetches for its module icons (a 2x2 PNG)
INSERT OR IGNORE INTO gdts_homepageimage VALUES ('module.png', X'89504E470D0A1A0A0000000D4948445200000002000000020802000000FDD49A730000001049444154789C6350687800440C100A00270E06017E6F21960000000049454E44AE426082');
-- S1002's published strategy has a version history; its server-run monitor, with no layout submitted for
-- P1.S1002.1 (G37 answers "No layout"), loads lua/sysss/UIXmlFiles/vmlua/<StrategyGUID>_<its user version>.xml.
INSERT INTO gdts_strategyversionhistory (StrategyGUID, StrategyVersion, StrategyZIPFileName, Description, CreateTime)
  SELECT '7c1e5a3b9d2f4e6a8b0c1d2e3f4a5b6c', '1', '7c1e5a3b9d2f4e6a8b0c1d2e3f4a5b6c.zip', 'First release', '2024-01-02 09:00:00'
  WHERE NOT EXISTS (SELECT 1 FROM gdts_strategyversionhistory WHERE StrategyGUID = '7c1e5a3b9d2f4e6a8b0c1d2e3f4a5b6c');
-- S1001's account statement. Its query (QueryStatement: DateTime yyyyMMdd or yyyyMM, AccountCode, DateType 1 day or
-- 2 month) and the out-event that lists its users' accounts for the statement's 资产账号 (StatementAccount); a second account
-- of the demo user and a day before the last of the first account, each with its fund.
INSERT INTO DTSEventTable SELECT 'S1001', '1', 'QueryStatement', 'IN', 0, 'The account statement of a day or month'
  WHERE NOT EXISTS (SELECT 1 FROM DTSEventTable WHERE StrategyID = 'S1001' AND EventID = 'QueryStatement');
INSERT INTO DTSEventFieldTable SELECT * FROM (
  SELECT 'S1001', '1', 'QueryStatement', 'DateTime', 'varchar', 8, '0', '0', 'yyyyMMdd or yyyyMM'
  UNION ALL SELECT 'S1001', '1', 'QueryStatement', 'AccountCode', 'varchar', 16, '0', '0', 'Account'
  UNION ALL SELECT 'S1001', '1', 'QueryStatement', 'DateType', 'char', 1, '0', '0', '1 day, 2 month')
  WHERE NOT EXISTS (SELECT 1 FROM DTSEventFieldTable WHERE StrategyID = 'S1001' AND EventID = 'QueryStatement');
INSERT INTO DTSEventTable SELECT 'S1001', '1', 'StatementAccount', 'OUT', 0, 'An account of the strategy''s users'
  WHERE NOT EXISTS (SELECT 1 FROM DTSEventTable WHERE StrategyID = 'S1001' AND EventID = 'StatementAccount');
INSERT INTO DTSEventFieldTable SELECT 'S1001', '1', 'StatementAccount', 'AccountCode', 'varchar', 16, '0', '1', 'Account'
  WHERE NOT EXISTS (SELECT 1 FROM DTSEventFieldTable WHERE StrategyID = 'S1001' AND EventID = 'StatementAccount');
INSERT OR IGNORE INTO AccountTable (AccountCode, AccountName, AccountShortName, ClientID, DeleteFlag)
  VALUES ('A002', 'Demo Second Account', 'Demo2', 'C001', 0);
INSERT INTO FundStatusTable (AccountCode, UserID, OvernightDate, AvailableFund) SELECT 'A001', 'demo', '20240130', 990000
  WHERE NOT EXISTS (SELECT 1 FROM FundStatusTable WHERE AccountCode = 'A001' AND OvernightDate = '20240130');
INSERT INTO FundStatusTable (AccountCode, UserID, OvernightDate, AvailableFund) SELECT 'A002', 'demo', '20240131', 200000
  WHERE NOT EXISTS (SELECT 1 FROM FundStatusTable WHERE AccountCode = 'A002');
