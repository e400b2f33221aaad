using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DataAccess.Data;
using LuaFrameWork;
using Xunit;

namespace VELRITOR.Tests
{
    /// <summary>Jobs of the logged-in control bar.</summary>
    [Collection("session")]
    public class ControlBarTests
    {
        private readonly Session session;

        public ControlBarTests(Session session) { this.session = session; }

        [Fact]
        public void TheLastLogInComesFromLoginSSAndIsShownThenThisOneIsWrittenToTheHistory()
        {
            session.Bar.GetType().GetMethod("SendInEventGetLastLoginInfo", Session.Any).Invoke(session.Bar, null);
            LoginRemindDialog remind = null;
            for (int i = 0; i < 100 && remind == null; i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
                remind = Application.OpenForms.OfType<LoginRemindDialog>().FirstOrDefault();
            }
            string shown = Session.Get<Label>(remind, "lblContent").Text;
            remind.Close();
            Assert.Contains("2024-01-02 09:00:00", shown);
            Assert.Contains("10.0.0.7", shown);

            var history = new DTSLoginHistoryTableAccess();
            int rows = 0;
            for (int i = 0; i < 50 && rows == 0; i++, Thread.Sleep(100))
                rows = history.GetUserLastLoginInfo(CallBackClass.ClientSession, string.Format(
                    "select * from DTSLoginHistoryTable where SessionGUID = '{0}'", CallBackClass.SessionGUID)).Rows.Count;
            Assert.Equal(1, rows);
        }
    }
}
