using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using LuaFrameWork;
using LuaFrameWork.SCSMessage;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using AxSTOCKCHARTXLib;
using RaltaVo;
using SMLibrary;
using StrategyMonitor.SMGui.CustomerControls;
using Xunit;

namespace Monitor.Tests
{
    /// <summary>
    /// A server-run strategy's monitor whose layout has a StockChartX chart (lay type 1); the layout's
    /// script shows the contract of the strategy's position.
    /// </summary>
    public sealed class StockChartTests : ServerMonitor
    {
        private const string Layout = @"<?xml version=""1.0"" encoding=""utf-8""?>
<allWorkSpace><workSpace><WorkSpaceID>Main</WorkSpaceID><Title>S1001</Title>
<LuaScript><![CDATA[
function OnPosition(position) RefreshGraph(""Chart.1"", {[""1""] = position.IssueCode}) end
RegistOutEvent(""P1"", ""S1001"", ""1"", ""PositionEvent"", """", """", ""OnPosition"")
]]></LuaScript>
<splitterWndFrames rowCount=""1"" colCount=""1""><splitterWnd wndID=""Chart"" rowIndex=""0"" colIndex=""0"" rowHeight=""100"" colWidth=""100"" /></splitterWndFrames>
<sub><SplitterWndID>Chart</SplitterWndID><SubID>Chart</SubID><BgColor>RGB(0,0,0)</BgColor>
<lay><LayID>1</LayID><LayName>KLine</LayName><GraphOrTable>1</GraphOrTable><EventID>KLine</EventID><PortfolioID>$PortfolioID</PortfolioID><StrategyID>$StrategyID</StrategyID><VersionID>$VersionID</VersionID><BgColor>RGB(0,0,0)</BgColor>
<DrawTxtFont><Color>RGB(255,255,255)</Color><Type>Arial</Type><Size>9</Size></DrawTxtFont><Position><Size><W>100</W><H>100</H></Size></Position>
<Condition><Name>TimeKey</Name></Condition><Condition><Name>Open</Name></Condition><Condition><Name>High</Name></Condition>
<Condition><Name>Low</Name></Condition><Condition><Name>Close</Name></Condition>
<Graph><XFieldIndex>0;</XFieldIndex><Shape><ShapeType>2</ShapeType>
<DrawPointIndex><Value>1</Value></DrawPointIndex><DrawPointIndex><Value>2</Value></DrawPointIndex>
<DrawPointIndex><Value>3</Value></DrawPointIndex><DrawPointIndex><Value>4</Value></DrawPointIndex>
<DrawShapeElement><Name>Line</Name><LineColor>RGB(255,255,255)</LineColor><LineWidth>1</LineWidth></DrawShapeElement>
<DrawShapeElement><Name>Up</Name><LineColor>RGB(255,0,0)</LineColor><LineWidth>1</LineWidth></DrawShapeElement>
<DrawShapeElement><Name>Down</Name><LineColor>RGB(0,255,0)</LineColor><LineWidth>1</LineWidth></DrawShapeElement>
</Shape></Graph></lay></sub></workSpace></allWorkSpace>";

        public StockChartTests() : base(Layout, "K-line") { }

        [Fact]
        public void TheChartShowsTheStrategysBarsAsCandlesAndAnIndicatorAddedFromItsMenu()
        {
            CustomStockChart chart = null;
            MonitorTests.WaitFor(() => (chart = FindChart(monitor)) != null && chart.axStockChartX.RecordCount == 22);
            Assert.Equal(22, chart.axStockChartX.RecordCount);   // IF2401's days in the shipped prices
            Assert.True(MonitorTests.Shown(chart.axStockChartX));

            chart.axStockChartX.CurrentPanel = chart.DicSymbol.Values.Single().MainPanelID;   // as a right click on the candles sets it
            ToolStripMenuItem indicators = chart.cmsChart.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "交易指标");
            indicators.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "MA").PerformClick();
            IndicatorForm dialog = Application.OpenForms.OfType<IndicatorForm>().Single();
            ((Button)dialog.Controls.Find("btnSubmit", true).Single()).PerformClick();
            IndicatorInfo ma = chart.IndicatorDic.Values.Single();
            AxStockChartX ax = chart.axStockChartX;
            int last = ax.RecordCount - 1;
            double average = Enumerable.Range(last - ma.LongValue + 1, ma.LongValue).Average(i => ax.GetValue("IF2401.close", i));
            Assert.Equal(average, ax.GetValue(ma.Name, last), 6);
            Assert.True(dialog.IsDisposed && MonitorTests.Shown(ax));
        }

        private static CustomStockChart FindChart(Control c)
        {
            foreach (Control child in c.Controls)
            {
                CustomStockChart found = child as CustomStockChart ?? FindChart(child);
                if (found != null) return found;
            }
            return null;
        }
    }
}
