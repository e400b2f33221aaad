using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LuaFrameWork;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using SMLibrary;
using StrategyMonitor.SMGui.Common;
using Xunit;

namespace Monitor.Tests
{
    /// <summary>A layout's control panel (a lay of type 6 naming an event of its ControlEventList) as the designer's board saves it, in a local strategy's monitor.</summary>
    public class ControlPanelTests
    {
        private const string Layout = @"<?xml version=""1.0"" encoding=""utf-8""?>
<allWorkSpace><workSpace><WORKSPACEID>WS1</WORKSPACEID>
<splitterWndFrames rowCount=""1"" colCount=""1""><splitterWnd wndID=""Main"" rowIndex=""0"" colIndex=""0"" rowHeight=""100"" colWidth=""100"" /></splitterWndFrames>
<sub><SplitterWndID>Main</SplitterWndID><SubID>Main</SubID><lay><LayID>1</LayID><LayName>Ticket</LayName><GraphOrTable>6</GraphOrTable><ControlEventObject>ControlEvent.Ticket</ControlEventObject></lay></sub>
<ControlEventList><Event><Name>Ticket</Name><BackColor>RGB(0,0,0)</BackColor>
<Condition><Name>Price</Name><Position><Upleft><X>223</X><Y>80</Y></Upleft><Size><H>19</H><W>50</W></Size></Position><CtrlEnable>1</CtrlEnable><DisplayType>3</DisplayType>
<Label><Name>Lable1</Name><DisplayName>价格</DisplayName><Position><Upleft><X>177</X><Y>82</Y></Upleft><Size><H>15</H><W>41</W></Size></Position><Visible>1</Visible></Label></Condition>
</Event></ControlEventList></workSpace></allWorkSpace>";

        [Fact]
        public void ATextBoxPlacedOnTheBoardShowsWithItsLabel()
        {
            string xml = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml"), lua = Path.ChangeExtension(xml, ".lua");
            File.WriteAllText(xml, Layout);
            File.WriteAllText(lua, "function main()\nend\n");
            StrategyRunParam rp = new StrategyRunParam { ClientMode = ClientMode.LocalHostSM, StrategyGUID = "677e86f42e8f471281090dd960a8d413", StrategyName = "Ticket",
                StrategyUserVersion = "1.0.1215", XmlFileName = xml, LuaFileName = lua, StrategyRunMode = StrategyRunMode.PureLuaLocal, Width = 1000, Height = 700 };
            MainForm monitor = StrategyMonitorHandler.GetInstance().RunStrategyMonitor(rp, null);
            try
            {
                MonitorTests.WaitFor(() => monitor.Controls.Find("Price", true).Any());
                Control price = monitor.Controls.Find("Price", true).Single();
                Assert.IsAssignableFrom<TextBox>(price);
                Assert.True(MonitorTests.Shown(price.Parent.Controls.OfType<Label>().Single(l => l.Text == "价格")));
                // The board writes RGB(0,0,0) for an event with no colour of its own; the caption's black text stays readable.
                Assert.NotEqual(Color.Black.ToArgb(), price.Parent.BackColor.ToArgb());
            }
            finally
            {
                monitor.Close();
                ((Button)Application.OpenForms.OfType<CustomerMessageBox>().Single().AcceptButton).PerformClick();
                MonitorTests.WaitFor(() => monitor.IsDisposed);
                File.Delete(xml);
                File.Delete(lua);
            }
        }
    }
}
