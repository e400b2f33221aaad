/*
 * Works the admin dialogs of the shared logged-in session and of a separately launched client,
 * checking their effects with SQL. Open calls one of the bar's Show methods by reflection and
 * returns the newest visible form of the wanted type. Answering feeds queued answers to input
 * boxes and collects message texts. Value reads single results through CommonAccess.
 * AdminSwitchStartTests instead starts the program with a command-line switch and drives its
 * windows by caption patterns and pixel offsets. Tests that change shared rows put them back
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DataAccess.Data;
using DataAccess.DTSClientLog;
using DataAccess.FunctionPriviledge;
using LuaFrameWork;
using RaltaVo.Dialogs;
using RaltaVo.Dialogs.FunctionList;
using RaltaVo.Dialogs.GlobalConfig;
using RaltaVo.MdiForms;
using StrategyMonitor.Server;
using Xunit;
using static VELRITOR.Tests.LauncherStart;

namespace VELRITOR.Tests
{
    /// <summary>
    /// The control bar's admin jobs in the logged-in session: each dialog opened as the bar opens it
    /// for its start switch (-GLOBALMANAGER, -CALENDARMANAGER, ...), worked through its own buttons,
    /// and its effect read back from the event server stand-in's database through DBLib.
    /// </summary>
    [Collection("session")]
    public class AdminJobsTests
    {
        /// <summary>
        /// Handed in by xUnit from the session collection. Open calls its Bar.
        /// </summary>
        private readonly Session session;
        public AdminJobsTests(Session session) { this.session = session; }

        /// <summary>What the bar's Show… method for a start switch opened.</summary>
        private T Open<T>(string show) where T : Form
        {
            // Looks the method up by name with the Session.Any flags and calls it with no
            // arguments. A misspelt name gives a null MethodInfo, so the Invoke throws
            // NullReferenceException.
            session.Bar.GetType().GetMethod(show, Session.Any).Invoke(session.Bar, null);
            // The last form of type T in Application.OpenForms, so the dialog just opened is
            // chosen over any older one of the same type.
            T form = Application.OpenForms.OfType<T>().Last();
            // Dialogs.Pump keeps going until the form reports Visible, so callers get a form that
            // is already on screen.
            Tools.Tests.Dialogs.Pump(() => form.Visible);
            return form;
        }

        private static void Call(object o, string method)
        {
            // Calls an event handler directly with a null sender and EventArgs.Empty, without
            // going through the control that would raise it.
            o.GetType().GetMethod(method, Session.Any).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        /// <summary>Does a thing that asks: each input box gets the next answer, each message box
        /// the reply; the message boxes' texts are returned.</summary>
        private static List<string> Answering(Action act, DialogResult reply, params string[] answers)
        {
            // Answers are used in the order given, one for each input box the action brings up.
            Queue<string> left = new Queue<string>(answers);
            List<string> told = new List<string>();
            Tools.Tests.Dialogs.While(() => { act(); return DialogResult.OK; }, f =>
            {
                // A dialog with a text box counts as an input box and gets the next answer while
                // any remain. Any other dialog, or an input box that arrives after the answers run
                // out, has its text added to told. Input boxes always close with OK; other dialogs
                // close with reply.
                TextBox box = f.Controls.OfType<TextBox>().FirstOrDefault();
                if (box != null && left.Count > 0) box.Text = left.Dequeue();
                else told.Add(Tools.Tests.Dialogs.Text(f));
                f.DialogResult = box != null ? DialogResult.OK : reply;
                return false;
            });
            return told;
        }

        private static DataTable Query(string sql)
        {
            return new CommonAccess().QueryCommonTableSyncDBLib(CallBackClass.ClientSession, sql, "_Query");
        }

        private static string Value(string sql)
        {
            DataTable dt = Query(sql);
            // The first column of the first row as a string, or null when the query returns no
            // rows.
            return dt.Rows.Count == 0 ? null : dt.Rows[0][0].ToString();
        }

        [Fact]
        public void GlobalConfigAddsASetting()
        {
            GlobalConfigDialog dialog = Open<GlobalConfigDialog>("ShowGlobalManagerDialog");
            // The add button is found by its caption on the dialog's only FlowLayoutPanel. Single
            // throws if either the panel or the button is not unique.
            Button add = dialog.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "新增");
            // Two answers in the order the input boxes ask: the setting name, then its value 30.
            List<string> told = Answering(add.PerformClick, DialogResult.OK, "ReconnectSeconds", "30");
            dialog.Close();
            // Exactly one message, the save confirmation, must appear. Any extra message box would
            // make this fail.
            Assert.Equal(new[] { "保存成功!" }, told);
            Assert.Equal("30", Value("select VariableValue from GlobalVariableTable where VariableName = 'ReconnectSeconds'"));
        }

        [Fact]
        public void DestinationManagerAddsARoute()
        {
            Form dialog = Open<RaltaVo.Dialogs.Destination.DestinationManagerDialog>("ShowDestinationManagerDialog");
            Button add = dialog.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "新增");
            // The three answers (7, the route name, SF) are the number, name and market that the
            // query below looks up.
            List<string> told = Answering(add.PerformClick, DialogResult.OK, "7", "SHFE route", "SF");
            DataGridView grid = dialog.Controls.OfType<DataGridView>().Single();
            // Counted before Close. Two grid rows are expected after the add.
            int listed = grid.Rows.Count;
            dialog.Close();
            Assert.Equal(new[] { "保存成功!" }, told);
            Assert.Equal(2, listed);
            Assert.Equal("SHFE route", Value("select DestinationName from DestinationTable where DestinationNo = '7' and MarketCode = 'SF'"));
        }

        [Fact]
        public void WorkstationManagerAddsARouteChoice()
        {
            Form dialog = Open<WorkstationManagerDialog>("ShowWorkStationManagerDialog");
            Button add = dialog.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "新增");
            List<string> told = new List<string>();
            // The route choice dialog is filled in and accepted. Any other dialog is taken as the
            // result message: its text is recorded and the lambda returns true.
            Tools.Tests.Dialogs.While(() => { add.PerformClick(); return DialogResult.OK; }, f =>
            {
                RaltaVo.Dialogs.Destination.AddDestinationDecisionDialog choice = f as RaltaVo.Dialogs.Destination.AddDestinationDecisionDialog;
                if (choice == null) { told.Add(Tools.Tests.Dialogs.Text(f)); return true; }
                choice.comboBoxProductCode.SelectedValue = "31";    // futures
                choice.comboBoxMarketCode.SelectedValue = "3";      // CFFEX
                choice.comboBoxUserID.SelectedValue = "demo";
                choice.comboBoxDefaultDestinationNo.SelectedValue = "1";
                ((Button)choice.AcceptButton).PerformClick();
                return false;
            });
            dialog.Close();
            Assert.Equal(new[] { "保存成功!" }, told);
            // The default destination 1 chosen above must be stored for product 31, market 3 and
            // sender demo.
            Assert.Equal("1", Value("select DefaultDestinationNo from DestinationDecisionTable where ProductCode = '31' and MarketCode = '3' and SenderID = 'demo'"));
        }

        [Fact]
        public void AssignmentWizardListsTheUsersTheAdminMayReadWithTheirStrategies()
        {
            Form wizard = Open<RaltaVo.Dialogs.Fast.MainFastForm>("ShowAssignStrategyDialog");
            DataGridView users = Session.Get<DataGridView>(wizard, "dataGridViewUserList");
            DataGridView strategies = Session.Get<DataGridView>(wizard, "dataGridViewPSV");
            // Waits until the strategy grid has at least one row before reading it.
            Tools.Tests.Dialogs.Pump(() => strategies.Rows.Count > 0);
            // The ids are trimmed and sorted, so neither the grid order nor padding in the stored
            // values matters.
            string[] listed = strategies.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["StrategyID"].Value.ToString().Trim()).OrderBy(x => x).ToArray();
            // The first cell of the first user row, trimmed.
            string user = users.Rows[0].Cells[0].Value.ToString().Trim();
            wizard.Close();
            Assert.Equal("demo", user);
            Assert.Equal(new[] { "S1001", "S1002" }, listed);
        }

        [Fact]
        public void BasketFileIsReadAgainstTheReferenceData()
        {
            // The reference data as the bar loads it once connected on a new machine (no cache files
            // yet), then a basket file read as the assignment wizard reads it for its portfolio.
            foreach (string cached in Directory.GetFiles(Path.GetDirectoryName(BaseDataAccess.CacheFile("IssueMarketTable")), "*.xml"))
                File.Delete(cached);
            // Sets the bar's private m_UpdatedDBFlag to false by reflection, then calls
            // UpdateDBData directly, with the cache files already deleted above.
            session.Bar.GetType().GetField("m_UpdatedDBFlag", Session.Any).SetValue(session.Bar, false);
            session.Bar.GetType().GetMethod("UpdateDBData", Session.Any).Invoke(session.Bar, null);
            string file = Path.GetTempFileName();
            // Two lines in the custom format: 600000 buying 200 at 10.5, and XX9999, a code the
            // reference data does not hold.
            File.WriteAllText(file, "1,600000,,,,200,买,10.5,\n2,XX9999,,,,100,卖,1,\n");
            DataTable portfolio = new DataTable();
            portfolio.Columns.Add("PortfolioID");
            // Dr carries the PortfolioID P1, which reappears as the first field of the joined
            // result.
            NewImportDialog import = new NewImportDialog(ImportType.Custom) { Dr = portfolio.NewRow() };
            import.Dr["PortfolioID"] = "P1";
            DataTable basket = import.GetCustomDataFromCsv(file);
            File.Delete(file);
            DataRow row = basket.Rows.Cast<DataRow>().Single();
            // The file leaves the name and market empty, so 浦发银行 and SH come from the reference
            // data. The price comes back formatted as 10.50.
            Assert.Equal("P1 600000 浦发银行 SH 200 买 10.50", string.Join(" ", new[] { "PortfolioID", "IssueCode", "IssueShortLocalName", "MarketCode", "Quantity", "BuySell", "Price" }.Select(c => row[c])));
            // The unknown code goes into the private failList with its line number and code, and
            // its row is left out of the basket, which Single on the row above confirms.
            Assert.Equal(new[] { "行2(XX9999)：找不到相关的代码" }, Session.Get<List<string>>(import, "failList"));
        }

        [Fact]
        public void ScheduleMustEndAfterItStartsUnlessItRunsOvernight()
        {
            // As the wizard opens it for a new schedule of its strategy.
            NewScheduleDialog dialog = new NewScheduleDialog(NewScheduleDialog.ScheduleActionType.StrategyUpdate);
            // Start at 21:00 and end at 02:00, so the end time is earlier on the clock than the
            // start.
            dialog.dateTimePickerStartTime.Value = DateTime.Today.AddHours(21);
            dialog.dateTimePickerEndTime.Value = DateTime.Today.AddHours(2);
            Button ok = dialog.Controls.OfType<Button>().Single(b => b.Text == "确定");
            List<string> told = new List<string>();
            bool? closedSameDay = null;
            // Both clicks run after Shown. The first, with stay-over unchecked, must raise the
            // error and leave the dialog open. The second, with stay-over checked, must close it
            // with OK.
            dialog.Shown += (s, e) => Tools.Tests.Dialogs.When(() => true, () =>
            {
                ok.PerformClick();
                closedSameDay = !dialog.Visible;
                dialog.checkBoxStayOver.Checked = true;
                ok.PerformClick();
            });
            // Every message box's text is recorded and the box answered with true.
            DialogResult result = Tools.Tests.Dialogs.While(dialog, box => { told.Add(Tools.Tests.Dialogs.Text(box)); return true; });
            dialog.Dispose();
            Assert.Equal(new[] { "结束时间必须晚于开始时间!" }, told);
            // False means the dialog was still visible after the first click.
            Assert.False(closedSameDay);
            Assert.Equal(DialogResult.OK, result);
        }

        [Fact]
        public void CalendarManagerSavesAHoliday()
        {
            CalendarManagerDialog dialog = Open<CalendarManagerDialog>("ShowCalendarManagerDialog");
            MPK_Calendar calendar = Session.Get<MPK_Calendar>(dialog, "mpK_Calendar1");
            Tools.Tests.Dialogs.Pump(() => calendar.Enabled);   // as the user waits: the calendars are enabled again once the year's holidays are in
            DateTime day = DateTime.Today.AddDays(7);
            while (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday) day = day.AddDays(1);
            calendar.SelectedDateList.Clear();
            calendar.SelectedDateList.Add(day);
            // Marks the selected day as a holiday through the context-menu handler; only the save
            // below stores it.
            Call(dialog, "toolStripMenuItemSetHiliday_Click");
            string sql = "select DayOffFlag from CalendarTable where Date = '" + day.ToString("yyyyMMdd") + "'";
            // Read before saving, so it holds the day's stored flag from when the dialog filled
            // the year.
            string before = Value(sql);
            Button ok = Session.Get<Button>(dialog, "buttonOK");
            List<string> told = Answering(() => { Call(dialog, "buttonOK_Click"); Tools.Tests.Dialogs.Pump(() => ok.Enabled); }, DialogResult.OK);   // enabled again after the result
            dialog.Close();
            Assert.Equal(new[] { "保存节假日数据完成！" }, told);
            Assert.Equal("0", before);   // the year was filled with working days when it opened
            // The flag must now read 1 where it read 0 before saving.
            Assert.Equal("1", Value(sql));
        }

        [Fact]
        public void DecliningToFillAYearLeavesTheCalendarsUsable()
        {
            CalendarManagerDialog dialog = Open<CalendarManagerDialog>("ShowCalendarManagerDialog");
            MPK_Calendar calendar = Session.Get<MPK_Calendar>(dialog, "mpK_Calendar1");
            Tools.Tests.Dialogs.Pump(() => calendar.Enabled);
            calendar.SelectedDate = new DateTime(2090, 6, 15);   // a year the stand-in holds no days of
            // A Down key press moves the calendar into the year 2090, which has no stored days,
            // and the dialog asks whether to insert them. Replying No declines.
            List<string> told = Answering(() => dialog.GetType().GetMethod("monthCalendar1_KeyDown", Session.Any)
                .Invoke(dialog, new object[] { null, new KeyEventArgs(Keys.Down) }), DialogResult.No);
            // Read before Close: the calendar must be enabled again after the refusal.
            bool usable = calendar.Enabled;
            dialog.Close();
            Assert.Equal(new[] { "2090年的初始数据没有，要插入初始数据吗?" }, told);
            Assert.True(usable);
        }

        [Fact]
        public void PrivilegesGrantedToTheUserAndToHisGroupHold()
        {
            FunctionListManagerForm form = OpenPrivileges();
            List<string> listed = new List<string>();
            // 添加, then … : the picker lists the functions and 506 is ticked; the user demo is chosen.
            Privilege(form, "buttonPriviledgeAdd", add =>
            {
                // In the add dialog the picker button opens the function list. The lambda records
                // its ids once, ticks 506 and confirms with OK.
                Tools.Tests.Dialogs.While(() => Session.Get<Button>(add, "buttonGetFunctionID").PerformClick(), f =>
                {
                    DataGridView functions = f is FunctionListDialog ? ((FunctionListDialog)f).dataGridViewFunctionList : null;
                    // Because of listed.Count > 0, only the first picker that has rows is acted
                    // on; later dialogs pass untouched.
                    if (functions == null || functions.Rows.Count == 0 || listed.Count > 0) return false;
                    listed.AddRange(functions.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ColumnFunctionID"].Value.ToString()));
                    functions.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["ColumnFunctionID"].Value.ToString() == "506").Cells["ColumnChecked"].Value = true;
                    f.DialogResult = DialogResult.OK;
                    return false;
                });
                // The user is chosen once the picker has closed, by setting the combo box to the
                // session owner.
                add.comboBoxUserID.SelectedValue = CallBackClass.OwnerID;
            });
            List<string> told = Answering(() => Call(form, "buttonPriviledgeSave_Click"), DialogResult.OK);
            form.Close();
            // The helper is rebuilt after the save so that it reads the grants just stored.
            UserFunctionPriviledgeHelper helper = FreshHelper(CallBackClass.OwnerID);
            Assert.Equal(new[] { "506", "601" }, listed);
            Assert.Equal(new[] { "保存权限信息成功!" }, told);
            // The user's own grant of 506 is stored with PriviledgeValue 1.
            Assert.Equal("1", Value("select PriviledgeValue from DTSFunctionPriviledgeTable where FunctionID = 506 and UserID = 'demo' and GroupID = '-1'"));
            Assert.True(helper.GetCurrentUserPriviledge("506"));   // the user's own
            Assert.True(helper.GetCurrentUserPriviledge("601"));   // his group Traders'
            // 520 is granted neither to the user nor to his group.
            Assert.False(helper.GetCurrentUserPriviledge("520"));
        }

        [Fact]
        public void AFunctionSaveWhoseFirstStatementFailsIsReportedAsFailedAndStaysPending()
        {
            FunctionListManagerForm form = Open<FunctionListManagerForm>("ShowFeatureListManagerDialog");
            DataTable functions = Session.Get<DataTable>(form, "m_dtFunctionList");
            // 506 is renumbered to 601 before 601 moves on to 602, so 506's update meets 601 still stored.
            functions.Select("FunctionID = 601")[0]["FunctionID"] = 602;
            functions.Select("FunctionID = 506")[0]["FunctionID"] = 601;
            // The save must report failure with exactly one message.
            List<string> told = Answering(() => Call(form, "buttonSave_Click"), DialogResult.OK);
            // GetChanges not returning null means the renumbering is still pending after the
            // failed save.
            bool pending = functions.GetChanges() != null;
            // RejectChanges drops the pending edits, so closing the form leaves nothing to save.
            functions.RejectChanges();
            form.Close();
            // Any row the save moved to 602 is set back to 601, so other tests find 601 again.
            new CommonAccess().ModifyTableSyncDBLib(CallBackClass.ClientSession, "update DTSFunctionListTable set FunctionID = 601 where FunctionID = 602", "2");
            Assert.Equal(new[] { "保存功能信息失败!" }, told);
            Assert.True(pending);
        }

        /// <summary>A function added and 506 deleted, both unsaved, then the group Traders chosen in the filter:
        /// the group's grants are filled in from the functions still listed.</summary>
        [Fact]
        public void AGroupIsChosenAfterAnUnsavedFunctionDelete()
        {
            FunctionListManagerForm form = Open<FunctionListManagerForm>("ShowFeatureListManagerDialog");
            DataTable functions = Session.Get<DataTable>(form, "m_dtFunctionList"), grants = Session.Get<DataTable>(form, "m_dtPriviledge");
            // 507 is added and 506 deleted without saving, so both stay as pending changes in
            // m_dtFunctionList.
            DataRow spare = functions.NewRow();
            spare["FunctionID"] = 507;
            spare["FunctionName"] = "Spare";
            functions.Rows.Add(spare);
            functions.Select("FunctionID = 506")[0].Delete();
            // Record.Exception captures anything the group selection throws. The test can then
            // clean up and close the form before asserting.
            Exception thrown = Record.Exception(() => Session.Get<ComboBox>(form, "comboBoxfGroup").SelectedIndex = 0);
            // Counts the group's grant rows for the unsaved 507. Exactly one means the grants were
            // filled from the current function list.
            int filled = grants.Select("GroupID = '1' and FunctionID = 507").Length;
            functions.RejectChanges();
            // Both tables drop their pending rows before Close.
            grants.RejectChanges();
            form.Close();
            Assert.Null(thrown);
            Assert.Equal(1, filled);
        }

        /// <summary>A grant of demo's stored meanwhile is listed in his view once the privilege page's 刷新 reloads the grants.</summary>
        [Fact]
        public void ThePrivilegeRefreshListsAGrantStoredMeanwhile()
        {
            FunctionListManagerForm form = OpenPrivileges();
            CommonAccess access = new CommonAccess();
            // Inserted after the form has loaded its grants, so only a reload can show it.
            access.ModifyTableSyncDBLib(CallBackClass.ClientSession, "insert into DTSFunctionPriviledgeTable(FunctionID,UserID,GroupID,PriviledgeValue,Remarks) values (506,'demo','-1',1,'stored meanwhile')", "1");
            Call(form, "buttonPriviledgeRefresh_Click");
            // The row is found by its unique Remarks text.
            bool listed = Session.Get<DataGridView>(form, "dataGridViewPriviledge").Rows.Cast<DataGridViewRow>().Any(r => Convert.ToString(r.Cells["ColumnURemarks"].Value) == "stored meanwhile");
            form.Close();
            // Removes the inserted grant so other privilege tests are unaffected.
            access.ModifyTableSyncDBLib(CallBackClass.ClientSession, "delete from DTSFunctionPriviledgeTable where Remarks = 'stored meanwhile'", "3");
            Assert.True(listed);
        }

        /// <summary>The feature-switch window on its 用户权限设置 page, showing the user's and his group's grants.</summary>
        private FunctionListManagerForm OpenPrivileges()
        {
            FunctionListManagerForm form = Open<FunctionListManagerForm>("ShowFeatureListManagerDialog");
            // Climbs the add button's parent chain to its TabPage and selects that page, whatever
            // its index.
            Control page = Session.Get<Button>(form, "buttonPriviledgeAdd");
            while (!(page is TabPage)) page = page.Parent;
            ((TabControl)page.Parent).SelectedTab = (TabPage)page;
            // Filters the view to the session owner's grants.
            Session.Get<ComboBox>(form, "comboBoxfUser").SelectedValue = CallBackClass.OwnerID;
            return form;
        }

        /// <summary>Clicks the privilege page's add or edit button; its dialog is filled in and confirmed (确定).</summary>
        private static void Privilege(FunctionListManagerForm form, string button, Action<AddFunctionPriviledgeeDialog> fill)
        {
            Tools.Tests.Dialogs.While(() => { Session.Get<Button>(form, button).PerformClick(); return DialogResult.OK; }, f =>
            {
                AddFunctionPriviledgeeDialog dialog = f as AddFunctionPriviledgeeDialog;
                if (dialog == null) return false;
                // BeginInvoke posts the filling and the OK click to the dialog, to run once it
                // processes messages after being shown.
                dialog.BeginInvoke(new Action(() => { fill(dialog); Session.Get<Button>(dialog, "buttonOK").PerformClick(); }));
                return false;
            });
        }

        /// <summary>The helper is one per process, fixed by its first user, and the test runner runs every
        /// test assembly in one process: each test starts it afresh for its own user.</summary>
        private static UserFunctionPriviledgeHelper FreshHelper(string userID)
        {
            // Every static non-public bool field is set to false and every static field of the
            // helper's own type to null. GetInstance therefore builds a new instance for userID.
            foreach (System.Reflection.FieldInfo f in typeof(UserFunctionPriviledgeHelper).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic))
                if (f.FieldType == typeof(bool) || f.FieldType == typeof(UserFunctionPriviledgeHelper)) f.SetValue(null, f.FieldType == typeof(bool) ? (object)false : null);
            return UserFunctionPriviledgeHelper.GetInstance(userID);
        }

        [Fact]
        public void ClientLogIsWrittenAndViewed()
        {
            // A Guid in the detail makes the log row unique to this run.
            string detail = "admin test " + Guid.NewGuid().ToString("N");
            DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, detail, "update GlobalVariableTable set VariableValue = '1'");
            // Pumps until exactly one log row with this detail is stored, before the viewer is
            // opened.
            Tools.Tests.Dialogs.Pump(() => Value("select count(*) as RecordCount from DTSClientLogTable where OperationDetail = '" + detail + "'") == "1");

            ViewDTSClientLogForm form = Open<ViewDTSClientLogForm>("ShowClientLogManagerDialog");
            DataGridView grid = Session.Get<DataGridView>(form, "dataGridViewStrateyList");
            Session.Get<ToolStripButton>(form, "toolStripButtonQuery").PerformClick();
            // The query fills the grid with a DataView. The shown details are read from its rows
            // once it is set.
            Tools.Tests.Dialogs.Pump(() => grid.DataSource != null);
            string[] shown = ((DataView)grid.DataSource).Cast<DataRowView>().Select(r => r["OperationDetail"].ToString()).ToArray();
            form.Close();
            Assert.Contains(detail, shown);
        }

        [Fact]
        public void AutoPublishMovesTheUsersStrategyToItsNewestVersion()
        {
            string sql = "select SVNVersion from DTSUserPortfolioStrategyTable where UserID = 'demo' and PortfolioID = 'P1' and StrategyID = 'S1001'";
            AutoPublishPSVDialog dialog = Open<AutoPublishPSVDialog>("ShowAutoPublishDialog");
            DataGridView grid = dialog.Controls.OfType<DataGridView>().Single();
            // The new version offered in the first row is read before publishing.
            string offered = ((DataTable)grid.DataSource).Rows[0]["NewVersion"].ToString();
            dialog.Controls.OfType<Button>().Single(b => b.Text == "发布").PerformClick();
            // No rows are left in the grid after publishing.
            int left = ((DataTable)grid.DataSource).Rows.Count;
            dialog.Close();
            string published = Value(sql);
            // Sets the version back to 1 through the table's own UPDATE_SVNVersion format, so
            // later tests find the strategy as before.
            new CommonAccess().ModifyTableSyncDBLib(CallBackClass.ClientSession, string.Format(DTSUserPortfolioStrategyTable.UPDATE_SVNVersion, "1", "demo", "P1", "S1001", "2"), "2");
            Assert.Equal("2", offered);
            Assert.Equal("2", published);
            Assert.Equal(0, left);
        }

        [Fact]
        public void LicenceManagerListsNoSeatForNoLicenceIsKept()
        {
            Form form = Open<RaltaVo.Dialogs.SMOCX.SMOCXLicenceManagerForm>("ShowSMOCXLicneceManagerDialog");
            DataTable seats = (DataTable)form.Controls.OfType<DataGridView>().Single().DataSource;
            form.Close();
            Assert.NotNull(seats);
            // The grid is bound to an empty table, not left without a data source.
            Assert.Equal(0, seats.Rows.Count);
        }

        [Fact]
        public void IssueMarketCacheIsRefreshedByTimeStamp()
        {
            // Inserts one issue row with the given code. The other fields are fixed.
            Action<string> list = code => new IssueMarketTableAccess().ModifyTableSyncDBLib(CallBackClass.ClientSession,
                string.Format(IssueMarketTableAccess.INSERT, code, "CF", "CF", 1, "0", "0", "0", "20241216", "", 0, "", "0"), "1");
            string file = BaseDataAccess.CacheFile("IssueMarketTable");
            // With the cache file gone, the first read below fetches the whole table.
            File.Delete(file);
            list("IF2412");
            int first = new IssueMarketTableAccess().QueryTableSyncDBData(CallBackClass.ClientSession, "1=1").Rows.Count;   // the whole table, kept in the file
            string mark = GetDataTable.GetLastTimeStamp("IssueMarketTable");
            // A pause of over a second separates the first insert from the next one, so the two
            // are stamped at different times.
            Thread.Sleep(1100);
            list("IF2501");
            DataTable now = new IssueMarketTableAccess().QueryTableSyncDBData(CallBackClass.ClientSession, "1=1");   // the rows newer than the mark, merged in
            Assert.True(File.Exists(file));
            // One more row than the first read: the rows already cached plus IF2501.
            Assert.Equal(first + 1, now.Rows.Count);
            Assert.Single(now.Select("IssueCode = 'IF2501'"));
            // The time stamps are compared as strings, so the new mark must sort after the old
            // one.
            Assert.True(string.CompareOrdinal(GetDataTable.GetLastTimeStamp("IssueMarketTable"), mark) > 0);

            // As many new rows as the file holds: the whole table is read again in place of the file's.
            Thread.Sleep(1100);
            int cached = now.Rows.Count;
            // As many inserts as rows are cached. For example, 40 cached rows give 40 new codes,
            // IO0 to IO39.
            for (int i = 0; i < cached; i++) list("IO" + i);
            DataTable reloaded = new IssueMarketTableAccess().QueryTableSyncDBData(CallBackClass.ClientSession, "1=1");
            // Double the cached count, with every IssueCode/MarketCode pair distinct, shows that
            // the full reload replaced the cached rows instead of adding duplicates.
            Assert.Equal(2 * cached, reloaded.Rows.Count);
            Assert.Equal(2 * cached, reloaded.Rows.Cast<DataRow>().Select(r => r["IssueCode"] + "/" + r["MarketCode"]).Distinct().Count());
        }

        [Fact]
        public void UserSettingIsSavedThroughTheWebService()
        {
            using (WebService.Tests.StandIn service = new WebService.Tests.StandIn())
            {
                // Both the static URL and the helper's own URL point at the service from the using
                // block, so the dialog and the test's queries reach the same data.
                CallBackClass.WebServiceURL = service.Url;
                WebServiceHelper.GetInstance().Url = CallBackClass.WebServiceURL;
                string id = Guid.NewGuid().ToString("N");
                // Seeds a ControlBarStyle setting of '0' for demo under a fresh Guid id.
                WebServiceHelper.GetInstance().Execute("insert into gdts_usersettings values ('demo', '" + id + "', 'ControlBarStyle', '0', '')");

                Form dialog = Open<RaltaVo.Dialogs.UserSetting.UserSettingDialog>("ShowUserSettingDialog");
                DataTable settings = (DataTable)dialog.Controls.OfType<DataGridView>().Single().DataSource;
                // Edits the seeded row in the grid's table so that saving has a change to write.
                settings.Select("SettingID = '" + id + "'")[0]["SettingValue"] = "1";
                Button save = dialog.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "保存");
                List<string> told = Answering(save.PerformClick, DialogResult.OK);
                dialog.Close();
                DataSet saved = WebServiceHelper.GetInstance().Query("select SettingValue from gdts_usersettings where SettingID = '" + id + "'");
                Assert.Equal(new[] { "保存成功!" }, told);
                // The value read back through the web service must be the edited 1.
                Assert.Equal("1", saved.Tables[0].Rows[0][0].ToString());
            }
        }
    }

    /// <summary>
    /// The admin windows as their users open them: VELRITOR.exe started by the launcher with the window's switch
    /// (LauncherStart, its own process and stand-ins), worked with the pointer and the keys; what they keep is read
    /// from the stand-ins' database.
    /// </summary>
    public class AdminSwitchStartTests
    {
        /// <summary>The last log-in notice closed with its 确定; the window the switch opened.</summary>
        private static Shown Opened(string window)
        {
            // Waits up to 30 for the log-in notice. If both it and its button are found, the
            // button is clicked, and then the requested window is awaited.
            Shown notice = Wait("^最后一次登录时间$", 30), ok = notice == null ? null : In(notice, "^确定$");
            if (ok != null) Click(ok);
            return Wait(window);
        }

        /// <summary>The bar started with a switch, and the window it opened; started again if libgdiplus (GdipDeleteRegion) aborted it as it drew.</summary>
        private static LauncherStart Start(string switches, string window, out Shown opened)
        {
            LauncherStart start = new LauncherStart(switches, null);
            // The first start is kept when the window appeared or the bar is still running. Only
            // when neither holds is it disposed and started once more.
            if ((opened = Opened(window)) != null || start.BarRuns) return start;
            start.Dispose();
            start = new LauncherStart(switches, null);
            // The second attempt is returned whatever its outcome, so opened may be null.
            opened = Opened(window);
            return start;
        }

        /// <summary>-FEATURELIST on its 用户权限设置 page.</summary>
        private static LauncherStart Privileges(out Shown form)
        {
            LauncherStart start = Start(" -FEATURELIST 1", "^系统功能列表及权限管理$", out form);
            // Waiting for the add button's caption confirms that the privilege page is showing.
            Click(form, 120, 9);   // the page's tab
            Wait("^添加$");
            return start;
        }

        [Fact]
        public void APrivilegeIsAddedWithAFunctionPickedFromTheFunctionList()
        {
            Shown form;
            using (LauncherStart start = Privileges(out form))
            {
                Click(In(form, "^添加$"));
                Shown add = Wait("^添加权限设置项$");
                // The button captioned with three dots opens the function picker.
                Click(In(add, "^\\.\\.\\.$"));
                Shown picker = Wait("^选择功能$");
                Click(picker, 66, 56);   // 601's tick box (Order templates)
                Click(In(picker, "^确定$"));
                Click(In(add, "^用户名：$"), 140, 6);   // its user list
                Click(In(add, "^用户名：$"), 140, 70);   // keyuser, its fourth
                Click(In(add, "^确定$"));
                Click(In(form, "^保存$"));
                Click(Wait("^OK$", 30));   // 保存权限信息成功!
                // keyuser now holds FunctionID 601 as a user grant, with GroupID -1.
                Assert.Equal("1", start.Sql("select PriviledgeValue from DTSFunctionPriviledgeTable where FunctionID = 601 and UserID = 'keyuser' and GroupID = '-1'"));
            }
        }

        /// <summary>The shipped grant of group Traders (UserID -1), shown in its user demo's view, edited there.</summary>
        [Fact]
        public void TheGroupsGrantIsEditedFromItsUsersView()
        {
            Shown form;
            using (LauncherStart start = Privileges(out form))
            {
                Click(In(form, "^用户名:$"), 150, 5);
                Type("", "Down Return");   // demo
                Click(form, 40, 102);   // the grant's row
                Click(In(form, "^编辑$"));
                Shown edit = Wait("^修改权限设置项$");
                Click(In(edit, "^说明：$"), 150, 20);
                Type("\"Order templates for traders\"");
                Click(In(edit, "^确定$"));
                Click(In(form, "^保存$"));
                Click(Wait("^OK$", 30));   // 保存权限信息成功!
                // Sql returns the two columns joined by a vertical bar.
                Assert.Equal("Order templates for traders|1", start.Sql("select Remarks, PriviledgeValue from DTSFunctionPriviledgeTable where FunctionID = 601 and UserID = '-1' and GroupID = '1'"));
            }
        }

        /// <summary>-ASSIGNSTRATEGY: 策略升级 on S1001 offers its published versions; 2_1 chosen, the description
        /// added to and the wizard finished moves demo's P1/S1001 to it and keeps the description.</summary>
        [Fact]
        public void TheAssignmentWizardMovesAStrategyToAPublishedVersionChosenInIt()
        {
            Shown form;
            using (LauncherStart start = Start(" -ASSIGNSTRATEGY 1", "^后台策略分配$", out form))
            {
                System.Threading.Thread.Sleep(3000);   // its strategies listed
                Click(form, 560, 90);   // S1001
                Click(In(form, "^策略升级$"));
                Click(Wait("^策略版本号:$"), 200, 6);
                Type("", "Up Return");   // 2_1, above the version it runs (1_1)
                Click(Wait("^策略描述:$"), 120, 20);
                Type("", "ctrl+End");
                Type("\", wider stop\"");
                // Clicks Next up to six times, each time first checking for up to 2 s whether
                // Finish has appeared.
                for (int step = 0; step < 6 && Wait("^完成$", 2) == null; step++)
                    Click(Wait("^下一步$"));
                Click(Wait("^完成$"));
                // Polls once a second for up to 30 s while a window whose caption starts with
                // 编辑交易方案 is still open.
                for (int wait = 0; wait < 30 && Wait("^编辑交易方案", 0) != null; wait++) System.Threading.Thread.Sleep(1000);   // saved as it closes
                Assert.Equal("2_1", start.Sql("select SVNVersion from DTSUserPortfolioStrategyTable where UserID = 'demo' and PortfolioID = 'P1' and StrategyID = 'S1001'"));
                // The caret was moved to the end before typing, so the stored description ends
                // with the appended text after the existing one.
                Assert.EndsWith("the long one, wider stop", start.Sql("select Description from DTSStrategyListTable where StrategyID = 'S1001'"));
            }
        }
    }
}
