using System.Linq;
using Xunit;
using static VELRITOR.Tests.LauncherStart;

namespace VELRITOR.Tests
{
    /// <summary>The control bar's jobs from the launcher's start (VELRITOR.exe in its own process), worked on the
    /// screen as its user works them; what they keep is read from the stand-ins' database.</summary>
    public class ControlBarStartJobsTests
    {
        /// <summary>The last log-in notice closed with its 确定; the bar as it is shown then.</summary>
        private static Shown Started()
        {
            Shown notice = Wait("^最后一次登录时间$", 30), ok = notice == null ? null : In(notice, "^确定$");
            if (ok != null) Click(ok);
            return Wait("^VELRITOR$");
        }

        /// <summary>With the environment's f=1 (-LoginAccountsType 1) and the server's IsCheckInvestorPassword 1 the start asks for
        /// the user's investor accounts: INV001 is listed, refused with a wrong trading password and confirmed with its own.</summary>
        [Fact]
        public void TheStartConfirmsTheUsersInvestorAccountWithItsTradingPassword()
        {
            using (new LauncherStart(" -LoginAccountsType 1", null, "insert or replace into GlobalVariableTable values ('IsCheckInvestorPassword', '1', datetime('now'), datetime('now'))"))
            {
                Shown dialog = Wait("^资金账号认证$"), account = In(dialog, "^INV001$"), keyboard = In(dialog, "^\\.\\.\\.$");
                Click(account, -19, 6);   // its tick box
                Click(keyboard, -50, 13);   // its password box
                Type("wrong");
                Click(In(dialog, "^确定$"));
                Assert.NotNull(Wait("^认证失败：INV001$", 30));
                Enter(keyboard, -50, 13, "c001");
                Click(In(dialog, "^确定$"));
                Assert.NotNull(Wait("^最后一次登录时间$", 30));   // the start goes on
                Assert.Null(Wait("^资金账号认证$", 0));
            }
        }

        /// <summary>退出 with 保存布局 saves the place the user dragged the bar to (restored first with its caption's button: its start
        /// minimizes it) and its width, which the launcher gives the next start (LauncherStartTests).</summary>
        [Fact]
        public void ExitSavingTheLayoutSavesTheDraggedPlaceAndWidth()
        {
            using (LauncherStart start = new LauncherStart("", "<Layout><Form name=\"ControlBar\"><X>60</X><Y>100</Y><W>1200</W><H>87</H></Form></Layout>"))
            {
                Shown bar = Started();
                Click(bar, bar.W - 50, 11);   // the caption's restore button
                Drag(bar.X + 300, bar.Y + 11, 100, 300);
                Shown exit = In(Wait("^VELRITOR$", 10, w => w.X == 160 && w.Y == 400), "^退出$");
                for (int tries = 0; tries < 3 && Wait("^停止策略$", 0) == null; tries++)   // clicked again while the start keeps it disabled
                {
                    Click(exit);
                    Wait("^停止策略$", 10);
                }
                Click(Windows().Single(w => w.Name == "退出" && w.W == 80));   // the exit dialog's button, 保存布局 ticked
                Assert.True(start.BarEnds());
                Assert.Contains("<Form name=\"ControlBar\"><X>160</X><Y>400</Y><W>1200</W>", start.Sql("select FormLayout from gdts_formlayout where DTSUserID = 'demo'"));
            }
        }

        /// <summary>系统 → 用户设置: a value typed into the grid is saved to gdts_usersettings by 保存, the cell still being edited.</summary>
        [Fact]
        public void AUserSettingTypedInTheGridIsSavedOnTheServer()
        {
            using (LauncherStart start = new LauncherStart("", null, "insert into gdts_usersettings values ('demo', 'T34', 'ControlBarStyle', '1', 'control bar style')"))
            {
                Click(Started(), 158, 35);   // 系统
                Type("", "Down Down Down Down Return");   // 用户设置
                Shown dialog = Wait("^用户设置$");
                Type("", "Right Right");   // the setting's value
                Type("2");
                Click(In(dialog, "^保存$"));
                Click(Wait("^OK$", 30));   // 保存成功
                Assert.Equal("2", start.Sql("select SettingValue from gdts_usersettings where UserID = 'demo' and SettingID = 'T34'"));
            }
        }

        /// <summary>The environment's l=1 (-LoginType 1 -needLogin 1) asks for the log-in; an initial password (PasswordState 0 after
        /// a first log-in) is refused by LoginSS with ReplyStatus 5, and the password change it opens changes it on the server.</summary>
        [Fact]
        public void ALogInWithAnInitialPasswordChangesItFirst()
        {
            using (LauncherStart start = new LauncherStart(" -LoginType 1 -needLogin 1", null, "update UserStateTable set PasswordState = 0 where UserID = 'demo'"))
            {
                Shown renew = Wait("^点击更换$"), code = Wait("^验证码：$");
                Click(Wait("^密  码：$"), 127, 6);
                Type("demo123");
                Shown change = null;
                for (int tries = 0; tries < 3 && change == null; tries++)   // a captcha misread is refused and a new one shown
                {
                    Click(code, 127, 6);
                    Type(Captcha(renew.X - 103, renew.Y - 7));
                    Click(Wait("^登录$"));
                    Click(Wait("^OK$", 30));
                    change = Wait("^修改密码$", 10);
                }
                Assert.NotNull(change);
                Click(In(change, "^旧密码$"), 110, 6);
                Type("demo123");
                Click(In(change, "^新密码$"), 110, 6);
                Type("demo456");
                Click(In(change, "^确认新密码$"), 134, 6);
                Type("demo456");
                Click(In(change, "^确定$"));
                Click(Wait("^OK$", 30));   // 密码修改成功
                Assert.Equal(LuaFrameWork.CommonClass.EncryptPassward("demo456") + "|1", start.Sql("select u.Password, s.PasswordState from UserTable u join UserStateTable s on s.UserID = u.UserID where u.UserID = 'demo'"));
            }
        }

        /// <summary>For a QUALANOR environment the start confirms the investor accounts in LoginSSHelper's grid: INV001's trading
        /// password, typed in its cell, is confirmed (sent encoded, as the server's DTSClientEncryptPassword 1 asks).</summary>
        [Fact]
        public void AQualanorStartConfirmsTheInvestorAccountTypedInItsGrid()
        {
            using (new LauncherStart(" -LoginAccountsType 1 -companyCode QUALANOR", null, "insert or replace into GlobalVariableTable values ('IsCheckInvestorPassword', '1', datetime('now'), datetime('now'))"))
            {
                Shown dialog = Wait("^资金账号认证$"), ok = In(dialog, "^确定$");
                Click(ok, 75, -215);   // INV001's 交易密码 cell
                Type("c001", "Return");
                Click(ok);
                Assert.NotNull(Wait("^最后一次登录时间$", 30));   // the start goes on
                Assert.Null(Wait("^资金账号认证$", 0));
            }
        }
    }
}
