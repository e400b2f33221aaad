using System;
using System.Data;
using System.IO;
using System.Xml;
using Xunit;
using SM = LuaFrameWork.WebServicesInterface4SM;
using Studio = StrategyStudio.WebServicesInterface;
using Upgrade = ObdaNor.WebReference;

namespace WebService.Tests
{
    /// <summary>The suite's proxies, each as its callers set it up, against the SOAP stand-in.</summary>
    public class ProxyTests : IClassFixture<StandIn>
    {
        private readonly SM.WebServices4SLSM sm;
        private readonly Studio.WebServices4SLSM studio;
        private readonly Upgrade.WebServices4SLSM upgrade;

        /// <summary>
        /// xUnit builds a new instance for each test, so the three proxies are made again each time
        /// while the StandIn passed in stays the same.
        /// </summary>
        public ProxyTests(StandIn standIn)
        {
            // Only the SM header carries a Session, set to today's date in the current culture's
            // short date format; the Studio and Upgrade headers carry a UserID alone.
            sm = new SM.WebServices4SLSM { Url = standIn.Url, MySoapHeaderValue = new SM.MySoapHeader { UserID = "demo", Session = DateTime.Today.ToShortDateString() } };
            studio = new Studio.WebServices4SLSM { Url = standIn.Url, MySoapHeaderValue = new Studio.MySoapHeader { UserID = "demo" } };
            upgrade = new Upgrade.WebServices4SLSM { Url = standIn.Url, MySoapHeaderValue = new Upgrade.MySoapHeader { UserID = "999" } };
        }

        [Fact]
        public void QueryReturnsRowsThatExecuteInserted()
        {
            // The "N" format gives 32 hex digits with no dashes or quotes, so the value can be
            // pasted into the SQL literals below as it is.
            string user = Guid.NewGuid().ToString("N");
            // The single-row insert is expected to report 1 affected row.
            Assert.Equal(1, sm.Execute("insert into gdts_usersettings (UserID, SettingID, SettingValue) values ('" + user + "', '7', 'on')"));
            DataSet ds = sm.Query("select SettingID, SettingValue from gdts_usersettings where UserID = '" + user + "'");
            Assert.Equal("on", ds.Tables[0].Rows[0]["SettingValue"]);
        }

        [Fact]
        public void SavedFormLayoutComesBack()
        {
            string user = Guid.NewGuid().ToString("N");
            // Saved through the SM proxy and read back through the Studio proxy, so the two must
            // reach the same stored layout.
            Assert.True(sm.SaveFormLayout("StrategyStudio", user, "<Layout><Form Name=\"Main\" /></Layout>"));
            Assert.Equal("<Layout><Form Name=\"Main\" /></Layout>", studio.GetFormLayout("StrategyStudio", user));
        }

        [Fact]
        public void QueryCommonTableSyncDBLibSerializesTheTableByName()
        {
            // The second argument becomes the table name in the returned XML, which the assertion
            // below checks.
            Studio.Result result = studio.QueryCommonTableSyncDBLib("select UserID, PasswordState from dbo.UserStateTable where UserID = 'demo'", "_UserStateTable");
            Assert.True(result.Success);
            DataTable table = new DataTable();
            // The DataTable starts empty, so its name and columns are read from the schema written
            // in StrData along with the rows.
            table.ReadXml(XmlReader.Create(new StringReader(result.StrData)));
            Assert.Equal("_UserStateTable", table.TableName);
            Assert.Equal("1", table.Rows[0]["PasswordState"].ToString());   // demo's password has been changed (data.sql)
        }

        [Fact]
        public void BadSqlGivesAFailedResult()
        {
            // A failing statement is expected back as a Result with Success false rather than as a
            // thrown SOAP fault, and its message names the missing table.
            Upgrade.Result result = upgrade.ModifyTableSyncDBLib("update NoSuchTable set x = 1", "2");
            Assert.False(result.Success);
            Assert.Contains("NoSuchTable", result.ReturnMessage);
        }

        [Fact]
        public void EnvironmentsOfAnAccountAreListed()
        {
            DataSet ds = upgrade.GetDTSInfoByBRIVIFENAccount2("demo", "");
            Assert.Equal("http://127.0.0.1:8080/WebServices4SLSM.asmx", ds.Tables[0].Rows[0]["WebServicesURL"]);
            Assert.Equal("demo", ds.Tables[0].Rows[0]["DTSUserID"]);
            // An unknown account still yields a first table, with zero rows.
            Assert.Equal(0, upgrade.GetDTSInfoByBRIVIFENAccount2("nobody", "").Tables[0].Rows.Count);
        }

        [Fact]
        public void ClientVersionGateRefusesAVersionThatIsNotReleased()
        {
            Upgrade.Result result = upgrade.CheckDTSClientVersion("1.0.0.0", "999");
            Assert.False(result.Success);
            Assert.NotEqual("", result.ReturnMessage);
        }

        [Fact]
        public void StartedStrategyReportsRunning()
        {
            // Control code "2" is then read back as state 2, and "1" as state 1. The final "2"
            // leaves the shared row as the first step set it, whatever order the tests run in.
            sm.ControlSS("2", "P1", "S1002", "1", "demo");
            Assert.Equal(2, (int)sm.GetSSState("P1", "S1002", "1").Data);
            sm.ControlSS("1", "P1", "S1002", "1", "demo");
            Assert.Equal(1, (int)sm.GetSSState("P1", "S1002", "1").Data);
            sm.ControlSS("2", "P1", "S1002", "1", "demo");
        }

        [Fact]
        public void WebSettingIsReadFromTheDatabase()
        {
            string id = Guid.NewGuid().ToString("N");
            sm.Execute("insert into gdts_websettings (SettingID, SettingValue) values ('" + id + "', 'IF,IC')");
            Assert.Equal("IF,IC", studio.GetWebSettings(id));
        }
    }
}
