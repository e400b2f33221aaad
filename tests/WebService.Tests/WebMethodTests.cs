using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Windows.Forms;
using StrategyStudio.BLL;
using StrategyStudio.Common;
using StrategyStudio.Dialogs;
using Xunit;

namespace WebService.Tests
{
    /// <summary>Every web method of the four proxies against the contract the SOAP stand-in publishes; the Studio maintenance
    /// dialog's jobs through the stand-in.</summary>
    public class WebMethodTests : IClassFixture<StandIn>
    {
        private readonly StandIn standIn;

        public WebMethodTests(StandIn standIn) { this.standIn = standIn; }

        /// <summary>Members of the Studio copy's first commit that no caller uses and the stand-in doesn't serve.</summary>
        private static readonly string[] Uncalled = { "BackTestGet", "BackTestDownload", "GDTSStrategyAllowApply", "GDTSStrategyApproveApply" };

        private static string XsdName(Type type)
        {
            if (typeof(IXmlSerializable).IsAssignableFrom(type)) return type.Name;
            return new XmlReflectionImporter().ImportTypeMapping(type).XsdTypeName;
        }

        /// <summary>A DataSet's inline schema repeats its whole sequence, a DataTable's its first part.</summary>
        private static string Inline(XmlSchemaElement element)
        {
            return ((XmlSchemaComplexType)element.SchemaType).Particle.MaxOccurs > 1 ? "DataSet" : "DataTable";
        }

        private static string[] Sequence(XmlSchemaElement element)
        {
            XmlSchemaSequence sequence = (XmlSchemaSequence)((XmlSchemaComplexType)element.SchemaType).Particle;
            return sequence == null ? new string[0] : sequence.Items.Cast<XmlSchemaElement>().Select(e => e.Name + ":" + (e.SchemaType == null ? e.SchemaTypeName.Name : Inline(e))).ToArray();
        }

        private static string[] Element(Dictionary<string, XmlSchemaElement> elements, string name, string byDefault)
        {
            XmlSchemaElement element;
            return elements.TryGetValue(string.IsNullOrEmpty(name) ? byDefault : name, out element) ? Sequence(element) : new[] { "(none)" };
        }

        /// <summary>Each proxy method's SOAP action is served, under the same request element, with the same
        /// parameter names and types in order, and the same result type.</summary>
        [Fact]
        public void EachProxyWebMethodMatchesTheStandIn()
        {
            ServiceDescription wsdl;
            using (WebClient client = new WebClient()) wsdl = ServiceDescription.Read(client.OpenRead(standIn.Url + "?wsdl"));
            Dictionary<string, XmlSchemaElement> elements = wsdl.Types.Schemas.Cast<XmlSchema>().SelectMany(s => s.Items.OfType<XmlSchemaElement>()).ToDictionary(e => e.Name);
            var soap = wsdl.Bindings.Cast<System.Web.Services.Description.Binding>().First(b => b.Extensions.OfType<SoapBinding>().Any() && !b.Extensions.OfType<Soap12Binding>().Any());
            Dictionary<string, string> actions = soap.Operations.Cast<OperationBinding>().ToDictionary(o => o.Extensions.OfType<SoapOperationBinding>().Single().SoapAction, o => o.Name);
            List<string> mismatches = new List<string>();
            foreach (Type proxy in new[] { typeof(LuaFrameWork.WebServicesInterface4SM.WebServices4SLSM), typeof(StrategyStudio.WebServicesInterface.WebServices4SLSM),
                typeof(ObdaNor.WebReference.WebServices4SLSM), typeof(QuaveTro.DTSWebServices4SLSM.WebServices4SLSM) })
                foreach (MethodInfo method in proxy.GetMethods())
                {
                    SoapDocumentMethodAttribute soap4 = method.GetCustomAttribute<SoapDocumentMethodAttribute>();
                    if (soap4 == null || Array.Exists(Uncalled, u => method.Name.StartsWith(u))) continue;
                    string name = proxy.Namespace + "." + method.Name, operation;
                    if (!actions.TryGetValue(soap4.Action, out operation)) { mismatches.Add(name + ": no operation for " + soap4.Action); continue; }
                    string[] request = method.GetParameters().Select(p => p.Name + ":" + XsdName(p.ParameterType)).ToArray();
                    string[] response = method.ReturnType == typeof(void) ? new string[0] : new[] { method.Name + "Result:" + XsdName(method.ReturnType) };
                    if (!request.SequenceEqual(Element(elements, soap4.RequestElementName, method.Name)))
                        mismatches.Add(name + ": sends (" + string.Join(", ", request) + ") to (" + string.Join(", ", Sequence(elements[operation])) + ")");
                    if (!response.SequenceEqual(Element(elements, soap4.ResponseElementName, method.Name + "Response")))
                        mismatches.Add(name + ": reads " + string.Join(", ", response) + " from " + string.Join(", ", Sequence(elements[operation + "Response"])));
                }
            Assert.True(mismatches.Count == 0, string.Join("\n", mismatches));
        }

        private static void WaitFor(Func<bool> done)
        {
            Assert.True(Tools.Tests.Dialogs.Pump(done));
        }

        private static bool Lists(DataGridViewRow row, string value)
        {
            return row.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.Value) == value);
        }

        private static bool Lists(DataGridView grid, string value)
        {
            return grid.Rows.Cast<DataGridViewRow>().Any(r => Lists(r, value));
        }

        /// <summary>Makes the row that shows the value the grid's current and only selected row, as the user's click on it does.</summary>
        private static void Select(DataGridView grid, string value)
        {
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Lists(r, value));
            grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            row.Selected = true;
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>The Studio's maintenance dialog of the stand-in's environment, shown, with a new role on the server.</summary>
        private MaintenanceDialog MaintenanceDialogWithRole(string role)
        {
            EnvironmentManager.Add(new VELRITOR.Common.DTSEnvironmentInfo
                { DTSSystemID = "PA", DTSUserID = "999", WebServicesURL = standIn.Url, HostIP = "127.0.0.1", HostPort = "9300", SSLPORT = "9301" });
            Assert.True(WebServices.Instance[standIn.Url].GDTSRoleInsert(new StrategyStudio.WebServicesInterface.GDTSRole { RoleName = role }));
            MaintenanceDialog dialog = new MaintenanceDialog(WebServices.Instance[standIn.Url], standIn.Url) { DtsSystemID = "PA" };
            dialog.Show();
            return dialog;
        }

        /// <summary>Shows a tab page as the user's click on its tab does (the dialog loads a page on the tab control's mouse-down).</summary>
        private static void ClickTab(MaintenanceDialog dialog, string page)
        {
            TabControl tabs = (TabControl)Field(dialog, "tabControl1");
            tabs.SelectedTab = (TabPage)Field(dialog, page);
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tabs, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
        }

        /// <summary>In the Studio's maintenance dialog a solution and a module join the server's catalogue and are given to a role,
        /// and a strategy to the role's module, then all are taken back; each list is read back from the server.</summary>
        [Fact]
        public void SolutionAndModuleAddedInTheMaintenanceDialogAreGivenToARoleAndTakenBack()
        {
            string name = "Item" + DateTime.Now.Ticks;
            MaintenanceDialog dialog = MaintenanceDialogWithRole(name);
            Func<string, object> control = field => Field(dialog, field);
            Action<string, Action<Form>> add = (field, fill) => Tools.Tests.Dialogs.While(((ToolStripButton)control(field)).PerformClick,
                f => { fill(f); ((Button)f.AcceptButton).PerformClick(); return false; });
            Func<string, Action<Form>> check = text => f => f.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>()
                .Single(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Any(c => c.Text == text)).Checked = true;

            add("toolStripButtonAddSolution", f => ((MaintenanceSolutionDialog)f).txtSolution.Text = name);
            add("toolStripButtonAddStandardModule", f => ((MaintenanceModuleDialog)f).txtModule.Text = name);
            Assert.True(Lists((DataGridView)control("dataGridViewSolution"), name));
            Assert.True(Lists((DataGridView)control("dataGridViewModule"), name));

            ClickTab(dialog, "ModuletabPage");
            TreeView roles = (TreeView)control("treeViewUserModule");
            WaitFor(() => roles.Nodes.Cast<TreeNode>().Any(n => n.Text == name));
            roles.SelectedNode = roles.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
            add("toolStripButtonSolutionUserAdd", check(name));
            DataGridView solutions = (DataGridView)control("dataGridViewSolutionUser");
            Assert.True(Lists(solutions, name));
            solutions.CurrentCell = solutions.Rows[0].Cells["SolutionDisplayNameColumn"];
            add("toolStripButtonModuleUserAdd", check(name));
            DataGridView modules = (DataGridView)control("dataGridViewModuleUser");
            Assert.True(Lists(modules, name));
            modules.CurrentCell = modules.Rows[0].Cells["ModuleUserDisplayNameColumn"];
            add("toolStripButtonAddModuleStrategy", check("db5f48ecde164902997deb77029d9e3b"));   // the demo user's VM-Lua strategy
            Assert.True(Lists((DataGridView)control("dataGridViewModuleStrategy"), "Moving average cross"));

            // Taken back in turn, each delete confirmed; the catalogue's solution and module are renamed first.
            Action<string, string, string> remove = (field, grid, value) =>
            {
                Select((DataGridView)control(grid), value);
                Tools.Tests.Dialogs.While(((ToolStripButton)control(field)).PerformClick, f => { f.AcceptButton.PerformClick(); return false; });
                Assert.False(Lists((DataGridView)control(grid), value));
            };
            remove("toolStripButtonDeleteModuleStrategy", "dataGridViewModuleStrategy", "Moving average cross");
            remove("toolStripButtonModuleUserDelete", "dataGridViewModuleUser", name);
            remove("toolStripButtonSolutionUserDelete", "dataGridViewSolutionUser", name);
            Select((DataGridView)control("dataGridViewModule"), name);
            add("toolStripButton1ModifyStandardModule", f => ((MaintenanceModuleDialog)f).txtModule.Text = name + "M");
            Select((DataGridView)control("dataGridViewSolution"), name);
            add("toolStripButtonModifySolution", f => ((MaintenanceSolutionDialog)f).txtSolution.Text = name + "S");
            remove("toolStripButtonDeleteStandardModule", "dataGridViewModule", name + "M");
            remove("toolStripButtonDeleteSolution", "dataGridViewSolution", name + "S");
            // Left undisposed: Mono's grids change their selection while the dialog is disposed, after the role tree has
            // gone, and the refreshes read the tree's null SelectedNode (MaintenanceDialog.FrmSolution.cs:565, MaintenanceDialog.ModuleUsersAndStrategies.cs:474).
            dialog.Hide();
        }

        /// <summary>A user put into a role in the maintenance dialog is listed under it, the dialog's own SQL having found him
        /// in no other role; taken out again, he is gone.</summary>
        [Fact]
        public void UserPutIntoARoleInTheMaintenanceDialogIsListedUnderItUntilTakenOut()
        {
            string role = "Role" + DateTime.Now.Ticks;
            MaintenanceDialog dialog = MaintenanceDialogWithRole(role);
            ClickTab(dialog, "userTabPage");
            DataGridView roles = (DataGridView)Field(dialog, "roleGridRelation"), users = (DataGridView)Field(dialog, "dtsUserGrid");
            Select(roles, role);

            Tools.Tests.Dialogs.While(((Button)Field(dialog, "btnAddUser")).PerformClick, f =>
            {
                DataGridView list = (DataGridView)Field(f, "dtsUserGrid");
                list.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["UserID"].Value) == "keyuser").Cells["IsChecked"].Value = true;
                ((Button)Field(f, "btnOK")).PerformClick();
                return false;
            });
            WaitFor(() => Lists(users, "keyuser"));

            users.ClearSelection();
            Select(users, "keyuser");
            Tools.Tests.Dialogs.While(((Button)Field(dialog, "btnDeleteUser")).PerformClick, f => { f.AcceptButton.PerformClick(); return false; });
            WaitFor(() => !Lists(users, "keyuser"));
            dialog.Hide();   // left undisposed, as above
        }

        /// <summary>An environment added to the Studio's navigator shows the strategy categories its server keeps.</summary>
        [Fact]
        public void EnvironmentAddedToTheNavigatorShowsItsServersStrategyCategories()
        {
            WebServices.Instance.SetMainWebServices(standIn.Url);
            VELRITOR.Common.DTSEnvironmentInfo environment = new VELRITOR.Common.DTSEnvironmentInfo
                { DTSSystemID = "PN", DTSHostName = "Navigator", DTSUserID = "demo", WebServicesURL = standIn.Url, HostIP = "127.0.0.1", HostPort = "9300", SSLPORT = "9301" };
            using (DesignView.CustomControls.NavigationControl navigator = new DesignView.CustomControls.NavigationControl())
            {
                navigator.AddDTSEnvironment(environment);
                var tree = (Crownwood.DotNetMagic.Controls.TreeControl)Field(Field(navigator, "testEnvironment"), "TestEnvironmentTree");
                var root = tree.Nodes.Cast<Crownwood.DotNetMagic.Controls.Node>().Single(n => n.Text == "Navigator");
                Assert.Contains(root.Nodes.Cast<Crownwood.DotNetMagic.Controls.Node>(), n => n.Text == "Trend");
            }
        }

        /// <summary>A role renamed in the maintenance dialog is listed under its new name; deleted there, it is gone.</summary>
        [Fact]
        public void RoleRenamedInTheMaintenanceDialogIsListedUnderItsNewNameUntilDeleted()
        {
            string role = "Role" + DateTime.Now.Ticks;
            MaintenanceDialog dialog = MaintenanceDialogWithRole(role);
            DataGridView roles = (DataGridView)Field(dialog, "roleGrid");
            Select(roles, role);
            Tools.Tests.Dialogs.While(((Button)Field(dialog, "btnModifyRole")).PerformClick, f =>
            {
                ((MaintenanceRoleDialog)f).RoleName = role + "R";
                f.AcceptButton.PerformClick();
                return false;
            });
            Assert.True(Lists(roles, role + "R"));
            Select(roles, role + "R");
            Tools.Tests.Dialogs.While(((Button)Field(dialog, "btnDeleteRole")).PerformClick, f => { f.AcceptButton.PerformClick(); return false; });
            Assert.False(Lists(roles, role + "R"));
            dialog.Hide();   // left undisposed, as above
        }

        /// <summary>A call after an idle spell is answered. The Studio's client (Mono's HttpWebRequest) keeps a connection for
        /// 100 s idle and sends a call on it unless it has seen the host close it, and it sends nothing again; a call that
        /// meets the host's close is lost (its environment check every 15 s meets the host's 15 s). Sent as such a call is,
        /// on the kept connection, after the host's idle time.</summary>
        [Fact]
        public void ACallAfterAnIdleSpellIsAnswered()
        {
            Uri url = new Uri(standIn.Url);
            string soap = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<SystemStrategyGetLastVersionID xmlns=\"http://tempuri.org/\" /></soap:Body></soap:Envelope>";
            byte[] call = Encoding.UTF8.GetBytes("POST " + url.AbsolutePath + " HTTP/1.1\r\nHost: " + url.Authority + "\r\nContent-Type: text/xml; charset=utf-8\r\n"
                + "SOAPAction: \"http://tempuri.org/SystemStrategyGetLastVersionID\"\r\nContent-Length: " + soap.Length + "\r\n\r\n" + soap);
            TcpClient connection = null;
            for (int i = 0; i < 2; i++)
            {
                if (i == 1) Thread.Sleep(16000);
                if (connection == null) connection = new TcpClient(url.Host, url.Port);
                NetworkStream stream = connection.GetStream();
                stream.Write(call, 0, call.Length);
                string head = "";
                for (int b = 0; b != -1 && !head.EndsWith("\r\n\r\n"); head += (char)b) b = stream.ReadByte();
                Assert.StartsWith("HTTP/1.1 200", head);
                for (int left = int.Parse(Regex.Match(head, @"Content-Length: (\d+)").Groups[1].Value), n = 1; left > 0 && n > 0; left -= n) n = stream.Read(new byte[left], 0, left);
                if (head.Contains("Connection: close")) { connection.Close(); connection = null; }
            }
        }
    }
}
