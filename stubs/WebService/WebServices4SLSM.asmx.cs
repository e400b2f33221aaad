// Plain stand-in for the trading server's SOAP web service WebServices4SLSM.asmx (namespace
// http://tempuri.org/, SOAP header MySoapHeader), which commands other machines and can't be had.
// A real ASMX service on 127.0.0.1 (Mono's ASP.NET, see Host/WebServiceHost.cs), with the web methods the suite's
// proxies call. Query, Execute, QueryCommonTableSyncDBLib and ModifyTableSyncDBLib run the SQL they
// are given on the stand-in's SQLite database; the other methods answer from that database (shared
// with the EventServer stand-in: stubs/server/schema.sql, data.sql); the SV* methods keep their own
// version store in table SVFileTable. Gates stay closed: a client version is current only when it
// is the latest row of DTSClientVersionTable, which ships empty.
// Start: mono out/WebService/bin/WebServiceHost.exe [port]   (default 8080)
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace WebService
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(Name = "WebServices4SLSMSoap", Namespace = "http://tempuri.org/")]
    public partial class WebServices4SLSM : System.Web.Services.WebService
    {
        public MySoapHeader MySoapHeaderValue;

        private static string Now { get { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); } }

        private static DataTable Sorted(DataTable table, string orderField, string orderType)
        {
            if (table.Columns.Contains(orderField))
                table.DefaultView.Sort = orderField + (string.Equals(orderType, "desc", StringComparison.OrdinalIgnoreCase) ? " DESC" : " ASC");
            DataTable sorted = table.DefaultView.ToTable();
            sorted.TableName = table.TableName;
            return sorted;
        }

        private static DataSet InSet(DataTable table)
        {
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.Add(table);
            return ds;
        }

        private static string Serialize(DataTable table)
        {
            StringWriter writer = new StringWriter();
            new XmlSerializer(typeof(DataTable)).Serialize(writer, table);
            return writer.ToString();
        }

        // ---- SQL given by the client, run as it stands

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataSet Query(string sql)
        {
            return InSet(Database.Table("Table", sql));
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public int Execute(string sql)
        {
            return Database.Execute(sql);
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public Result QueryCommonTableSyncDBLib(string sql, string tableName)
        {
            try
            {
                return new Result { Success = true, StrData = Serialize(Database.Table(tableName, sql)) };
            }
            catch (Exception ex)
            {
                return new Result { Success = false, ReturnMessage = ex.Message };
            }
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public Result ModifyTableSyncDBLib(string sql, string operationType)
        {
            try
            {
                return new Result { Success = true, Data = Database.Execute(sql) };
            }
            catch (Exception ex)
            {
                return new Result { Success = false, ReturnMessage = ex.Message };
            }
        }

        // ---- settings, layouts, form files, client version, password

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public string GetWebSettings(string settingID)
        {
            return Convert.ToString(Database.Scalar("select SettingValue from gdts_websettings where SettingID = @0", settingID));
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool SaveFormLayout(string contentType, string dtsUserID, string formLayout)
        {
            return Database.Execute("insert or replace into gdts_formlayout (ContentType, DTSUserID, FormLayout, UpdateTime) values (@0, @1, @2, @3)",
                contentType, dtsUserID, formLayout ?? "", Now) > 0;
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public string GetFormLayout(string contentType, string dtsUserID)
        {
            return Convert.ToString(Database.Scalar("select FormLayout from gdts_formlayout where ContentType = @0 and DTSUserID = @1", contentType, dtsUserID));
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public string GetFormFileMD5(string relativeFilePath)
        {
            byte[] content = GetFormImage(relativeFilePath);
            if (content == null) return "";
            StringBuilder sb = new StringBuilder();
            foreach (byte b in System.Security.Cryptography.MD5.Create().ComputeHash(content)) sb.Append(b.ToString("x2"));
            return sb.ToString();
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public byte[] GetFormImage(string relativeFilePath)
        {
            return Database.Scalar("select FileContent from gdts_formfile where RelativeFilePath = @0", relativeFilePath) as byte[];
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public Result CheckDTSClientVersion(string clientVersion, string dtsUserID)
        {
            string latest = Convert.ToString(Database.Scalar("select ClientVersion from DTSClientVersionTable order by ReleaseTime desc limit 1"));
            if (latest == "") return new Result { Success = false, ReturnMessage = "No client version is released" };
            if (latest == clientVersion) return new Result { Success = true, ReturnMessage = "" };
            return new Result { Success = false, ReturnMessage = "Client version " + clientVersion + " is out of date: " + latest + " is released" };
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool ChangePassword(string dtsUserID, string oldPassword, string newPassword)
        {
            // the callers send the passwords as typed; UserTable keeps them as the client encodes them (its own DTSTools)
            return Database.Execute("update UserTable set Password = @2 where UserID = @0 and Password = @1", dtsUserID,
                TestMonitor.Utils.DTSTools.EncryptPassward(oldPassword), TestMonitor.Utils.DTSTools.EncryptPassward(newPassword)) > 0;
        }

        // ---- strategy server state (the table the EventServer stand-in keeps)

        private static int SSStatus(string portfolioID, string strategyID, string versionID)
        {
            return Convert.ToInt32(Database.Scalar("select Status from SSStatusTable where PortfolioID = @0 and StrategyID = @1 and VersionID = @2", portfolioID, strategyID, versionID) ?? 2);
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public Result GetSSState(string portfolioID, string strategyID, string versionID)
        {
            return new Result { Success = true, Data = SSStatus(portfolioID, strategyID, versionID) };
        }

        /// <summary>"1" starts, "2" stops a known strategy; other types only ask; gives the status after it.</summary>
        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public Result ControlSS(string controlType, string portfolioID, string strategyID, string versionID, string dtsUserID)
        {
            bool known = Database.Scalar("select 1 from DTSStrategyListTable where StrategyID = @0", strategyID) != null;
            if ((controlType == "1" || controlType == "2") && known)
                Database.Execute("insert or replace into SSStatusTable (PortfolioID, StrategyID, VersionID, Status) values (@0, @1, @2, @3)",
                    portfolioID, strategyID, versionID, controlType == "1" ? 1 : 2);
            return new Result { Success = known, Data = SSStatus(portfolioID, strategyID, versionID) };
        }

        // ---- environments

        private const string Environments = "select s.*, l.NeedLogin, u.DTSUserID, u.DZHAccount, u.IsAvailable as Available from DTSDZHUsers u join DTSDZHSystems s on s.DTSSystemID = u.DTSSystemID"
            + " left join DTSDZHSystemsLogin l on l.DTSSystemID = s.DTSSystemID where u.IsAvailable = 1 and ";

        /// <summary>The server's links to its middleware (CALP and SCS on the host port, SSL on its own): 0 while the port
        /// of the environment's host list takes a connection, -1 when it does not.</summary>
        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public Result ConnectDTSServer()
        {
            DataTable status = new DataTable("Status");
            foreach (string column in new[] { "CALP_Status", "SCS_Staus", "SSL_Status" }) status.Columns.Add(column);
            foreach (DataRow host in Database.Table("DTSDZHSystems", "select HostIp, HostPort, SSlPort from DTSDZHSystems limit 1").Rows)
            {
                string scs = Listening(host["HostIp"], host["HostPort"]), ssl = Listening(host["HostIp"], host["SSlPort"]);
                status.Rows.Add(scs, scs, ssl);
            }
            return new Result { Success = true, StrData = Serialize(status) };
        }

        private static string Listening(object ip, object port)
        {
            try
            {
                using (System.Net.Sockets.TcpClient client = new System.Net.Sockets.TcpClient())
                    return client.ConnectAsync(Convert.ToString(ip), Convert.ToInt32(port)).Wait(2000) ? "0" : "-1";
            }
            catch (Exception)
            {
                return "-1";
            }
        }

        /// <summary>Every environment; Available is 1 while an account of it is available (users' IsAvailable).</summary>
        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataTable DTSDZHSystemsGetALL()
        {
            return Database.Table("DTSDZHSystems", "select s.*, l.NeedLogin, (select max(u.IsAvailable) from DTSDZHUsers u where u.DTSSystemID = s.DTSSystemID) as Available"
                + " from DTSDZHSystems s left join DTSDZHSystemsLogin l on l.DTSSystemID = s.DTSSystemID");
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataSet GetDTSInfoByBRIVIFENAccount(string brivifenAccount)
        {
            return InSet(Database.Table("ds", Environments + "u.DZHAccount = @0", brivifenAccount));
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataSet GetDTSInfoByBRIVIFENAccount2(string brivifenAccount, string loginInfo)
        {
            return GetDTSInfoByBRIVIFENAccount(brivifenAccount);
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataSet GetDTSInfoByDTSUserID(string dtsUserID)
        {
            return InSet(Database.Table("ds", Environments + "u.DTSUserID = @0", dtsUserID));
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataTable GetByAvailableDZHAccount(string dzhAccount)
        {
            return Database.Table("DTSInfo", Environments + "u.DZHAccount = @0", dzhAccount);
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataTable GetByAvailableBRIVIFENAccount(string brivifenAccount)
        {
            return GetByAvailableDZHAccount(brivifenAccount);
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool DTSDZHUsersIsAvailable(string dzhAccount)
        {
            return Database.Scalar("select 1 from DTSDZHUsers where DZHAccount = @0 and IsAvailable = 1", dzhAccount) != null;
        }

        // ---- strategies, versions, attachments, accounts

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataTable GDTSUpGetAvailableStrategy(string dtsUserID, int moduleItemID, string orderField, string orderType)
        {
            return Sorted(Database.Table("gdts_strategy", "select * from gdts_strategy where DTSUserID = @0", dtsUserID), orderField, orderType);
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataSet GDTSUPGetAllStrategy(string dtsUserID, int strategyType, int pageSize, int pageIndex, string orderField, string orderType)
        {
            DataTable all = Sorted(Database.Table("gdts_strategy", "select * from gdts_strategy where DTSUserID = @0", dtsUserID), orderField, orderType);
            DataTable page = all.Clone();
            for (int i = Math.Max(pageIndex - 1, 0) * pageSize; i < all.Rows.Count && page.Rows.Count < pageSize; i++) page.ImportRow(all.Rows[i]);
            return InSet(page);
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataTable StrategyGetByStrategyGUID(string strategyGUID)
        {
            return Database.Table("gdts_strategy", "select * from gdts_strategy where StrategyGUID = @0", strategyGUID);
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataTable StrategyCategoryGet()
        {
            return Database.Table("gdts_strategycategory", "select * from gdts_strategycategory");
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataTable GDTSStrategyMapServerpsvGetByStrategyName(string strategyName, string dtsUserID)
        {
            return Database.Table("gdts_strategy_map_serverpsv", "select m.*, s.StrategyName, s.LastVersion from gdts_strategy_map_serverpsv m join gdts_strategy s on s.StrategyGUID = m.StrategyGUID " +
                "where s.StrategyName = @0 and m.DTSUserID = @1 order by m.MapID desc", strategyName, dtsUserID);
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataTable StrategyMapServerpsvGetLast(string strategyGUID, string strategyVersion)
        {
            return Database.Table("gdts_strategy_map_serverpsv", "select * from gdts_strategy_map_serverpsv where StrategyGUID = @0 and StrategyVersion = @1 order by MapID desc limit 1", strategyGUID, strategyVersion);
        }

        private const string Versions = "select StrategyVersionID, StrategyGUID, StrategyVersion, StrategyZIPFileName, Description, CreateTime from gdts_strategyversionhistory where StrategyGUID = @0";

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataTable VersionHistoryListGetByStrategyGUID(string strategyGUID)
        {
            return Database.Table("gdts_strategyversionhistory", Versions + " order by StrategyVersionID desc", strategyGUID);
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataTable VersionHistoryGetByStrategyGUID(string strategyGUID, string strategyVersion)
        {
            return Database.Table("gdts_strategyversionhistory", Versions + " and StrategyVersion = @1", strategyGUID, strategyVersion);
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public byte[] GetDTSStrategyZipFileBySV(string strategyZIPFileName, string userIDs, string strategyGUID, string strategyVersion)
        {
            return Database.Scalar("select StrategyZIPFile from gdts_strategyversionhistory where StrategyGUID = @0 and StrategyVersion = @1 and StrategyZIPFileName = @2",
                strategyGUID, strategyVersion, strategyZIPFileName) as byte[];
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool StrategyAttachmentUpload(string strategyGUID, string strategyVersion, string dtsUserID, byte[] fileStreamBytes, string fileName)
        {
            return Database.Execute("insert or replace into gdts_strategyattachment (StrategyGUID, StrategyVersion, DTSUserID, FileName, FileContent) values (@0, @1, @2, @3, @4)",
                strategyGUID, strategyVersion, dtsUserID, fileName, fileStreamBytes) > 0;
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public byte[] StrategyAttachmentDownload(string strategyGUID, string strategyVersion, string dtsUserID, string fileName)
        {
            return Database.Scalar("select FileContent from gdts_strategyattachment where StrategyGUID = @0 and StrategyVersion = @1 and DTSUserID = @2 and FileName = @3",
                strategyGUID, strategyVersion, dtsUserID, fileName) as byte[];
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool BackTestUpload(string strategyGUID, string strategyVersion, byte[] fileStreamBytes, string backTestZipFileName)
        {
            return Database.Execute("insert into gdts_backtest (StrategyGUID, StrategyVersion, BackTestZipFileName, FileContent, CreateTime) values (@0, @1, @2, @3, @4)",
                strategyGUID, strategyVersion, backTestZipFileName, fileStreamBytes, Now) > 0;
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public int DeleteUserVMLuaStrategy(string dtsUserID)
        {
            return Database.Execute("delete from gdts_module_item_dtsuser where DTSUserID = @0 and IsVMLuaSS = 1", dtsUserID);
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool StrategyAccountInfoReAdd(GDTSStrategyAccountInfo[] items)
        {
            if (items == null || items.Length == 0) return false;
            Database.Execute("delete from gdts_strategyaccountinfo where DTSUserID = @0 and PortfolioID = @1 and StrategyID = @2", items[0].DTSUserID, items[0].PortfolioID, items[0].StrategyID);
            foreach (GDTSStrategyAccountInfo item in items) Database.Save("gdts_strategyaccountinfo", null, item);
            return true;
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataTable StrategyAccountInfoGet(string portfolioID, string strategyID, string dtsUserID)
        {
            return Database.Table("gdts_strategyaccountinfo", "select * from gdts_strategyaccountinfo where PortfolioID = @0 and StrategyID = @1 and DTSUserID = @2", portfolioID, strategyID, dtsUserID);
        }

        // ---- system strategies and home-page images

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public string SystemStrategyGetLastVersionID()
        {
            return Convert.ToString(Database.Scalar("select VersionID from gdts_systemstrategy order by CreateTime desc, rowid desc limit 1"));
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool SystemStrategyCheckUpdate(string versionID)
        {
            string last = SystemStrategyGetLastVersionID();
            return last != "" && last != versionID;
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public byte[] SystemStrategyDownload()
        {
            return Database.Scalar("select FileContent from gdts_systemstrategy order by CreateTime desc, rowid desc limit 1") as byte[];
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool SystemStrategyUpload(byte[] fileStreamBytes, string versionID)
        {
            return Database.Execute("insert or replace into gdts_systemstrategy (VersionID, FileContent, CreateTime) values (@0, @1, @2)", versionID, fileStreamBytes, Now) > 0;
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public string[] HomePageTemplateImagesGet()
        {
            List<string> names = new List<string>();
            foreach (DataRow row in Database.Table("gdts_homepageimage", "select FileName from gdts_homepageimage").Rows) names.Add(row[0].ToString());
            return names.ToArray();
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public byte[] HomePageImageGet(string fileName)
        {
            return Database.Scalar("select FileContent from gdts_homepageimage where FileName = @0", fileName) as byte[];
        }

        // ---- roles, solutions and modules of the Studio's maintenance dialog

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataTable GDTSRoleGetAll() { return Database.Table("gdts_role", "select * from gdts_role"); }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool GDTSRoleInsert(GDTSRole item) { item.RoleID = 0; return Database.Save("gdts_role", "RoleID", item); }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool GDTSRoleUpdate(GDTSRole item) { return Database.Save("gdts_role", "RoleID", item); }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool GDTSRoleDelete(int roleID) { return Database.Execute("delete from gdts_role where RoleID = @0", roleID) > 0; }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataTable GDTSRoleMapDTSUserGetBy(int roleID)
        {
            return Database.Table("gdts_role_map_dtsuser", "select r.*, u.UserName from gdts_role_map_dtsuser r left join UserTable u on u.UserID = r.DTSUserID where r.RoleID = @0", roleID);
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool GDTSRoleMapDTSUserReplace(int roleID, GDTSRoleMapDTSUser[] items)
        {
            Database.Execute("delete from gdts_role_map_dtsuser where RoleID = @0", roleID);
            foreach (GDTSRoleMapDTSUser item in items ?? new GDTSRoleMapDTSUser[0])
                Database.Execute("insert into gdts_role_map_dtsuser (RoleID, DTSUserID, Description) values (@0, @1, @2)", roleID, item.DTSUserID, item.Description);
            return true;
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataTable GDTSSolutionGetAll() { return Database.Table("gdts_solution", "select * from gdts_solution"); }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool GDTSSolutionInsert(GDTSSolution item) { item.SolutionID = 0; return Database.Save("gdts_solution", "SolutionID", item); }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool GDTSSolutionUpdate(GDTSSolution item) { return Database.Save("gdts_solution", "SolutionID", item); }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool GDTSSolutionDelete(int solutionID) { return Database.Execute("delete from gdts_solution where SolutionID = @0", solutionID) > 0; }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataTable GDTSSolutionRoleGet(int roleID)
        {
            return Database.Table("gdts_solutionrole", "select r.*, s.DisplayName, s.IconURL, s.Description, s.ManagerID from gdts_solutionrole r join gdts_solution s on s.SolutionID = r.SolutionID " +
                "where r.RoleID = @0 order by r.SortOrder", roleID);
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool GDTSSolutionRoleUpdate(GDTSSolutionRole item) { return Database.Save("gdts_solutionrole", "RoleSolutionID", item); }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool GDTSSolutionRoleDelete(int roleSolutionID) { return Database.Execute("delete from gdts_solutionrole where RoleSolutionID = @0", roleSolutionID) > 0; }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataTable GDTSModuleGetAll() { return Database.Table("gdts_module", "select * from gdts_module"); }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool GDTSModuleInsert(GDTSModule item) { item.ModuleID = 0; return Database.Save("gdts_module", "ModuleID", item); }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool GDTSModuleUpdate(GDTSModule item) { return Database.Save("gdts_module", "ModuleID", item); }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool GDTSModuleDelete(int moduleID) { return Database.Execute("delete from gdts_module where ModuleID = @0", moduleID) > 0; }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataTable GDTSModuleRoleGet(int roleID, int roleSolutionID)
        {
            return Database.Table("gdts_modulerole", "select r.*, m.DisplayName, m.IconURL, m.Description from gdts_modulerole r join gdts_module m on m.ModuleID = r.ModuleID " +
                "where r.RoleID = @0 and r.RoleSolutionID = @1 order by r.SortOrder", roleID, roleSolutionID);
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool GDTSModuleRoleUpdate(GDTSModuleRole item) { return Database.Save("gdts_modulerole", "RoleModuleID", item); }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool GDTSModuleRoleDelete(int roleModuleID) { return Database.Execute("delete from gdts_modulerole where RoleModuleID = @0", roleModuleID) > 0; }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataTable GDTSModuleItemRoleGet(int roleID, int roleModuleID)
        {
            return Database.Table("gdts_moduleitemrole", "select * from gdts_moduleitemrole where RoleID = @0 and RoleModuleID = @1 order by SortOrder", roleID, roleModuleID);
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool GDTSModuleItemRoleUpdate(GDTSModuleItemRole item) { return Database.Save("gdts_moduleitemrole", "RoleModuleItemID", item); }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool GDTSModuleItemRoleDelete(int roleModuleItemID) { return Database.Execute("delete from gdts_moduleitemrole where RoleModuleItemID = @0", roleModuleItemID) > 0; }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataTable GDTSModuleItemDTSUserGet(string dtsUserID, int roleModuleID)
        {
            return Database.Table("gdts_module_item_dtsuser", "select i.RoleModuleItemID, i.RoleModuleID, i.IsVMLuaSS, i.TemplateStrategyID, i.TemplateVersionID, " +
                "i.PublishType, i.StrategyGUID, i.StrategyName, i.VMLuaSS_Version, i.IconURL, i.Description, ifnull(u.UserModuleItemID, 0) as UserModuleItemID, " +
                "ifnull(u.CanOpen, i.CanOpen) as CanOpen, ifnull(u.CanDisplay, i.CanDisplay) as CanDisplay, ifnull(u.SortOrder, i.SortOrder) as SortOrder " +
                "from gdts_moduleitemrole i left join gdts_module_item_dtsuser u on u.RoleModuleItemID = i.RoleModuleItemID and u.DTSUserID = @0 " +
                "where i.RoleModuleID = @1 order by SortOrder", dtsUserID, roleModuleID);
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public bool GDTSModuleItemDTSUserUpdate(GDTSModuleItemDTSUser item) { return Database.Save("gdts_module_item_dtsuser", "UserModuleItemID", item); }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataTable GDTSUPGetSolution(string dtsUserID)
        {
            return Database.Table("gdts_solution", "select s.SolutionID, s.DisplayName, s.IconURL, s.Description, s.ManagerID, r.RoleSolutionID, r.RoleID, " +
                "r.CanOpen, r.CanDisplay, r.SortOrder, r.ReserveString from gdts_solution s join gdts_solutionrole r on r.SolutionID = s.SolutionID " +
                "join gdts_role_map_dtsuser u on u.RoleID = r.RoleID where u.DTSUserID = @0 order by r.SortOrder", dtsUserID);
        }

        [WebMethod, SoapHeader("MySoapHeaderValue")]
        public DataTable GDTSUPGetModule(string dtsUserID, int solutionID)
        {
            return Database.Table("gdts_module", "select m.*, r.RoleModuleID, r.CanOpen, r.CanDisplay, r.SortOrder from gdts_module m " +
                "join gdts_modulerole r on r.ModuleID = m.ModuleID join gdts_solutionrole s on s.RoleSolutionID = r.RoleSolutionID " +
                "join gdts_role_map_dtsuser u on u.RoleID = r.RoleID where u.DTSUserID = @0 and s.SolutionID = @1 order by r.SortOrder", dtsUserID, solutionID);
        }

        // ---- version store of QuaveTro (SV*): revisions numbered across the store, as in svn

        private static string SVPath(string path)
        {
            return (path ?? "").Replace('\\', '/').Trim('/');
        }

        private static int NextRevision()
        {
            return Convert.ToInt32(Database.Scalar("select ifnull(max(Revision), 0) + 1 from SVFileTable"));
        }

        [WebMethod]
        public string SVCommitFile(byte[] fileStreamBytes, string serverFilePath, string message)
        {
            // Each call takes a new revision, even when the bytes match the newest ones stored for
            // that path, whereas svn commit records nothing for an unchanged file.
            int revision = NextRevision();
            Database.Execute("insert into SVFileTable (Revision, Path, IsFolder, Content, Message, CommitTime) values (@0, @1, 0, @2, @3, @4)",
                revision, SVPath(serverFilePath), fileStreamBytes ?? new byte[0], message ?? "", Now);
            return revision.ToString();
        }

        [WebMethod]
        public bool SVCommitFolder(string serverFolderPath)
        {
            // A folder already stored is left as it is with no new revision, and the call still
            // returns true, while svn mkdir fails on a path that already exists.
            if (Database.Scalar("select 1 from SVFileTable where Path = @0 and IsFolder = 1", SVPath(serverFolderPath)) == null)
                Database.Execute("insert into SVFileTable (Revision, Path, IsFolder, Message, CommitTime) values (@0, @1, 1, '', @2)", NextRevision(), SVPath(serverFolderPath), Now);
            return true;
        }

        [WebMethod]
        public byte[] SVGetByVersionID(string serverFilePath, string versionID)
        {
            int revision;
            // Any versionID that is not a whole number, empty text included, reads the newest
            // revision; svn takes only numbers and keywords such as HEAD and fails on other text.
            if (!int.TryParse(versionID, out revision)) revision = int.MaxValue;   // HEAD
            return Database.Scalar("select Content from SVFileTable where Path = @0 and IsFolder = 0 and Revision <= @1 order by Revision desc limit 1",
                SVPath(serverFilePath), revision) as byte[];
        }

        /// <summary>The file's revisions, newest first, as svn log prints them.</summary>
        [WebMethod]
        public string SVShowLog(string serverFilePath)
        {
            string line = "------------------------------------------------------------------------\n";
            StringBuilder sb = new StringBuilder(line);
            foreach (DataRow row in Database.Table("log", "select Revision, CommitTime, Message from SVFileTable where Path = @0 order by Revision desc", SVPath(serverFilePath)).Rows)
            {
                string[] message = row["Message"].ToString().Replace("\r", "").Split('\n');
                // The author field is left blank and each time carries a fixed +0800 offset
                // whatever the machine's zone, without the bracketed weekday and date that svn log
                // prints after it.
                sb.AppendFormat("r{0} | {1} | {2} +0800 | {3} line{4}\n\n", row["Revision"], "", row["CommitTime"], message.Length, message.Length == 1 ? "" : "s");
                sb.Append(string.Join("\n", message)).Append('\n').Append(line);
            }
            // A path with no revisions gives just the one separator line, where svn log reports
            // that the path is not found.
            return sb.ToString();
        }

        /// <summary>The names under a folder, one a line, folders ending in "/", as svn list prints them.</summary>
        [WebMethod]
        public string SVList(string serverFilePath)
        {
            string folder = SVPath(serverFilePath);
            // The path is only ever read as a folder prefix, so the path of a file lists nothing,
            // unlike svn list, which prints that file's own name.
            string prefix = folder.Length > 0 ? folder + "/" : "";
            SortedSet<string> names = new SortedSet<string>();
            foreach (DataRow row in Database.Table("list", "select Path, IsFolder from SVFileTable where substr(Path, 1, @1) = @0", prefix, prefix.Length).Rows)
            {
                string rest = row["Path"].ToString().Substring(prefix.Length);
                int slash = rest.IndexOf('/');
                if (rest.Length > 0) names.Add(slash >= 0 ? rest.Substring(0, slash + 1) : rest + (Convert.ToInt32(row["IsFolder"]) == 1 ? "/" : ""));
            }
            StringBuilder sb = new StringBuilder();
            foreach (string name in names) sb.Append(name).Append('\n');
            return sb.ToString();
        }

        /// <summary>A unified diff of the file between two revisions (lines of the longest common subsequence kept).</summary>
        [WebMethod]
        public string SVDiff(string serverFilePath, string versionSmallID, string versionBigID)
        {
            string[] a = Lines(SVGetByVersionID(serverFilePath, versionSmallID)), b = Lines(SVGetByVersionID(serverFilePath, versionBigID));
            int[,] lcs = new int[a.Length + 1, b.Length + 1];
            for (int i = a.Length - 1; i >= 0; i--)
                for (int j = b.Length - 1; j >= 0; j--)
                    lcs[i, j] = a[i] == b[j] ? lcs[i + 1, j + 1] + 1 : Math.Max(lcs[i + 1, j], lcs[i, j + 1]);
            StringBuilder sb = new StringBuilder();
            // Unlike svn diff, no Index: and ==== lines come first, and one hunk spans both whole
            // files: every line is printed, unchanged ones as context, rather than hunks with
            // three lines of context around each change. Two equal revisions still give the
            // headers and all their lines, where svn prints nothing, and an empty side is written
            // as 1,0 where unified diff writes 0,0.
            sb.AppendFormat("--- {0}\t(revision {1})\n+++ {0}\t(revision {2})\n@@ -1,{3} +1,{4} @@\n", SVPath(serverFilePath), versionSmallID, versionBigID, a.Length, b.Length);
            int x = 0, y = 0;
            while (x < a.Length || y < b.Length)
            {
                if (x < a.Length && y < b.Length && a[x] == b[y]) { sb.Append(' ').Append(a[x++]).Append('\n'); y++; }
                else if (x < a.Length && (y == b.Length || lcs[x + 1, y] >= lcs[x, y + 1])) sb.Append('-').Append(a[x++]).Append('\n');
                else sb.Append('+').Append(b[y++]).Append('\n');
            }
            return sb.ToString();
        }

        private static string[] Lines(byte[] content)
        {
            if (content == null || content.Length == 0) return new string[0];
            return Encoding.UTF8.GetString(content).Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
        }

        [WebMethod]
        public ReleaseStrategy[] GetGDSStrategyByDTSUserID(string dtsUserID)
        {
            List<ReleaseStrategy> list = new List<ReleaseStrategy>();
            foreach (DataRow row in Database.Table("gdts_strategy", "select StrategyGUID, StrategyName from gdts_strategy where DTSUserID = @0 or DZHUserID = @0", dtsUserID).Rows)
                list.Add(new ReleaseStrategy { StrategyGUID = row[0].ToString(), StrategyName = row[1].ToString(), GDSFileName = SVStrategyFileName(dtsUserID, row[0].ToString()) });
            return list.ToArray();
        }
    }
}
