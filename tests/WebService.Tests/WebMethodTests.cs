using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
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
    /// <summary>Every web method of the four proxies against the contract the SOAP stand-in publishes.</summary>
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

        private static bool Lists(DataGridView grid, string value)
        {
            return grid.Rows.Cast<DataGridViewRow>().Any(r => r.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.Value) == value));
        }

        /// <summary>The Studio's maintenance dialog adds a solution and a module to the server's catalogue and lists them back from it.</summary>
        [Fact]
        public void SolutionAndModuleAddedInTheMaintenanceDialogAreListedFromTheServer()
        {
            EnvironmentManager.Add(new VELRITOR.Common.DTSEnvironmentInfo
                { DTSSystemID = "PA", DTSUserID = "999", WebServicesURL = standIn.Url, HostIP = "127.0.0.1", HostPort = "9300", SSLPORT = "9301" });
            string name = "Item" + DateTime.Now.Ticks;
            using (MaintenanceDialog dialog = new MaintenanceDialog(WebServices.Instance[standIn.Url], standIn.Url) { DtsSystemID = "PA" })
            {
                dialog.Show();
                Func<string, ToolStripButton> button = field => (ToolStripButton)typeof(MaintenanceDialog).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                Tools.Tests.Dialogs.While(button("toolStripButtonAddSolution").PerformClick, f =>
                {
                    ((MaintenanceSolutionDialog)f).txtSolution.Text = name;
                    ((Button)f.AcceptButton).PerformClick();
                    return false;
                });
                Tools.Tests.Dialogs.While(button("toolStripButtonAddStandardModule").PerformClick, f =>
                {
                    ((MaintenanceModuleDialog)f).txtModule.Text = name;
                    ((Button)f.AcceptButton).PerformClick();
                    return false;
                });
                Assert.True(Lists((DataGridView)dialog.Controls.Find("dataGridViewSolution", true)[0], name));
                Assert.True(Lists((DataGridView)dialog.Controls.Find("dataGridViewModule", true)[0], name));
            }
        }
    }
}
