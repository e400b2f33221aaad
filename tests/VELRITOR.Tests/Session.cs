using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using LuaFrameWork;
using RaltaVo;
using RaltaVo.Dialogs;

namespace VELRITOR.Tests
{
    /// <summary>
    /// One VELRITOR session for the tests: the event server stand-in (out/EventServer.exe) on two
    /// free ports, the control bar made from its start switches, the event library started as the
    /// bar starts it, and the log-in through LoginDialog_Client, first with a wrong password, then
    /// as demo/demo123. The captcha is read off the dialog, as a user reads it.
    /// </summary>
    public sealed class Session : IDisposable
    {
        private readonly Process server;
        /// <summary>The stand-in's database of this session alone, made afresh from the shipped data.</summary>
        private readonly string database = Path.Combine(Path.GetTempPath(), "velritor-tests-" + Guid.NewGuid() + ".db");
        public MainControlBarForm Bar;
        public DialogResult LoginResult;
        /// <summary>The message boxes the log-in showed, and whether the dialog was still open after the first.</summary>
        public readonly List<string> LoginMessages = new List<string>();
        public bool OpenAfterWrongPassword;
        /// <summary>The user's password.</summary>
        public string Password = "demo123";
        public const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public Session()
        {
            int gui = WebService.Tests.StandIn.FreePort(), ssl = WebService.Tests.StandIn.FreePort();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "EventServer.exe");
            server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + gui + " " + ssl + " \"" + database + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            System.Threading.Tasks.Task.Run(() => server.StandardOutput.ReadLine()).Wait(60000);   // written once it listens
            try { LogIn(gui, ssl); }
            catch { Dispose(); throw; }
        }

        private void LogIn(int gui, int ssl)
        {
            Bar = new MainControlBarForm(new[] { "-U", "demo", "-HOSTNAME", "DTS", "-HOSTIPLIST", "127.0.0.1:" + gui + ":" + ssl,
                "-LOGINTYPE", "1", "-NEEDLOGIN", "1", "-COMPANYCODE", "DEMO" });
            Bar.GetType().GetMethod("InitEvenLib", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Bar, null);

            File.Delete(Path.Combine(CallBackClass.GetDBDirectory(), "LoginInfo.xml"));   // a last connection of an earlier run
            LoginDialog_Client login = new LoginDialog_Client { ControlBarForm = Bar };
            login.textBoxUserID.Text = CallBackClass.OwnerID;
            login.Shown += (s, e) => Enter(login, "wrong");
            Timer limit = new Timer { Interval = 120000, Enabled = true };   // a log-in the server never answers: the dialog is closed, no test waits for ever
            limit.Tick += (s, e) => login.Close();
            LoginResult = Tools.Tests.Dialogs.While(login, box =>
            {
                LoginMessages.Add(Tools.Tests.Dialogs.Text(box));
                if (LoginMessages.Count == 1)
                {
                    OpenAfterWrongPassword = login.Visible;
                    // The dialog shows a new captcha once the box is closed; then the right password.
                    string shown = Get<string>(login, "m_ValidationCode");
                    Tools.Tests.Dialogs.When(() => Get<string>(login, "m_ValidationCode") != shown, () => Enter(login, "demo123"));
                }
                return true;
            });
            limit.Dispose();
            login.Dispose();   // on this thread: its finaliser fails in Mono's Form.Dispose
        }

        private static void Enter(LoginDialog_Client login, string password)
        {
            login.textBoxPwd.Text = password;
            Get<TextBox>(login, "textBoxValidationCode").Text = Get<string>(login, "m_ValidationCode");
            Get<Button>(login, "buttonOK").PerformClick();
        }

        public static T Get<T>(object o, string field)
        {
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
            }
        }

        public void Dispose()
        {
            if (!server.HasExited) server.Kill();
            server.WaitForExit(30000);
            File.Delete(database);
        }
    }

    [Xunit.CollectionDefinition("session")]
    public class SessionCollection : Xunit.ICollectionFixture<Session> { }
}
