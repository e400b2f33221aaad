using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using StrategyMonitor.SMGui.Common;

namespace LuaFrameWork.SMGui.CustomerControls
{
    /// <summary>
    /// A lay of type 13: a chart a partner develops for the monitor. The lay's CHART node names
    /// the partner's control, ASSEMBLY (a file under the install folder) and CLASS (its full type
    /// name); Init creates it, with (Lay, guid) when it has such a constructor, and fills the lay
    /// with it. The monitor itself draws no chart here.
    /// </summary>
    public class CustomerChart : UserControl
    {
        private readonly string assemblyFile = string.Empty;
        private readonly string className = string.Empty;

        public CustomerChart(XmlNode node, string objectGuid)
        {
            this.Guid = objectGuid;
            foreach (XmlNode subNode in node.ChildNodes)
            {
                switch (subNode.Name.ToUpper())
                {
                    case "ASSEMBLY":
                        assemblyFile = subNode.InnerText.Trim();
                        break;
                    case "CLASS":
                        className = subNode.InnerText.Trim();
                        break;
                }
            }
        }

        public Lay LayInformation { get; set; }

        public string Guid { get; set; }

        /// <summary>
        /// Creates the partner's control; one that cannot be loaded is logged and leaves the lay
        /// empty.
        /// </summary>
        public void Init()
        {
            if (LayInformation != null)
            {
                this.Name = LayInformation.LayName;
            }
            if (assemblyFile.Length == 0 || className.Length == 0)
            {
                return;
            }
            try
            {
                Assembly assembly = Assembly.LoadFrom(Path.Combine(Application.StartupPath, assemblyFile));
                Type type = assembly.GetType(className, true);
                ConstructorInfo withLay = type.GetConstructor(new Type[] { typeof(Lay), typeof(string) });
                Control chart = (Control)(withLay != null ? withLay.Invoke(new object[] { LayInformation, Guid }) : Activator.CreateInstance(type));
                chart.Dock = DockStyle.Fill;
                this.Controls.Add(chart);
            }
            catch (Exception ex)
            {
                LuaFrameWork.SMGui.Common.SMExceptionLog.RecordExceptionLog(this.GetType().Name, "Init", ex);
            }
        }
    }
}
