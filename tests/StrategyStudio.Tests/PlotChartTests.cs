/*
 * Builds the Lua debugger's plot windows from tables made in a LuaInterface state and inspects the
 * Chart control they hold. Each test makes its own Lua state and passes the returned tables to
 * PlotChart, or to PlotSubChart through its non-public PlotXYChart method, which is reached by
 * reflection. The checks cover series count, point values, titles, a drawn colour, finite axis
 * bounds for a flat series, and date points inside their own area's x range.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using LuaInterface;
using StrategyStudio.Dialogs;
using Xunit;

namespace StrategyStudio.Tests
{
    /// <summary>A script's plot(x, y, options) as the Studio's Lua debugger (LuaDebugApp.PlotXY) makes its chart.</summary>
    public class PlotChartTests
    {
        [Fact]
        public void ScriptTablesArePlottedAsOneSeriesEachAndDrawn()
        {
            using (Lua lua = new Lua())
            {
                // DoString returns the three values: the x table, a table of two y tables, and an
                // options table with a title and two colours.
                object[] tables = lua.DoString("return {1, 2, 3, 4}, {{10, 20, 15, 30}, {5, 6, 7, 8}}, {main = 'Price', col = {'RED', 'BLUE'}}");
                using (PlotChart plot = new PlotChart((LuaTable)tables[0], (LuaTable)tables[1], tables[2]))
                {
                    Chart chart = (Chart)plot.Controls.Find("chart1", true)[0];
                    // One series per inner y table, both sharing the same x values.
                    Assert.Equal(2, chart.Series.Count);
                    Assert.Equal(new[] { 10.0, 20, 15, 30 }, chart.Series[0].Points.Select(p => p.YValues[0]));
                    Assert.Equal(new[] { 1.0, 2, 3, 4 }, chart.Series[1].Points.Select(p => p.XValue));
                    Assert.Contains(chart.Titles.Cast<Title>(), t => t.Text == "Price");
                    // Mono's DrawToBitmap leaves out child controls, so the chart is drawn on its own.
                    using (Bitmap bitmap = new Bitmap(chart.Width, chart.Height))
                    {
                        // Only the chart is drawn, at its full size, into a bitmap of that size.
                        chart.DrawToBitmap(bitmap, new Rectangle(Point.Empty, chart.Size));
                        // The first series' colour from the options shows on the drawn chart.
                        Assert.Contains(Enumerable.Range(0, bitmap.Width * bitmap.Height), i => bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width).ToArgb() == Color.Red.ToArgb());
                    }
                }
            }
        }

        [Fact]
        public void AConstantSeriesIsPlottedBetweenFiniteBoundsAroundIt()
        {
            using (Lua lua = new Lua())
            {
                // Every y is 5, so the data range is zero.
                object[] tables = lua.DoString("return {1, 2, 3}, {5, 5, 5}");
                PlotChart plot = null;
                // A failure would show its message box: closed, and the axis says what was set.
                Tools.Tests.Dialogs.CloseAll(() => plot = new PlotChart((LuaTable)tables[0], (LuaTable)tables[1], null));
                using (plot)
                {
                    Axis y = ((Chart)plot.Controls.Find("chart1", true)[0]).ChartAreas[0].AxisY;
                    // The message carries both bounds.
                    Assert.False(double.IsNaN(y.Minimum) || double.IsInfinity(y.Minimum) || double.IsNaN(y.Maximum) || double.IsInfinity(y.Maximum), y.Minimum + ".." + y.Maximum);
                    // 5 must lie strictly inside the axis, at least 0.001 from each bound.
                    Assert.InRange(5.0, y.Minimum + 0.001, y.Maximum - 0.001);
                }
            }
        }

        [Fact]
        public void DatesSubPlottedUnderNumbersLieInsideTheirOwnAreasXAxis()
        {
            using (Lua lua = new Lua())
            {
                // The second table holds dates as yyyyMMddHHmmss strings, the third the y values
                // shared by both rows.
                object[] tables = lua.DoString("return {1, 2, 3}, {'20240102000000', '20240103000000', '20240104000000'}, {10, 12, 11}");
                // A layout of 2 rows and 1 column.
                using (PlotSubChart plot = new PlotSubChart(2, 1))
                {
                    // What _PlotSubChart(x, y, nil, row, 1) queues on the main form, for rows 1 and 2.
                    MethodInfo plotXY = typeof(PlotSubChart).GetMethod("PlotXYChart", BindingFlags.Instance | BindingFlags.NonPublic);
                    // Arguments are x, y, options, row and column; row 1 has numeric x, row 2 the
                    // date strings.
                    plotXY.Invoke(plot, new object[] { tables[0], tables[2], null, 1, 1 });
                    plotXY.Invoke(plot, new object[] { tables[1], tables[2], null, 2, 1 });
                    Chart chart = (Chart)plot.Controls.Find("chart1", true)[0];
                    // ChartAreas[1] is row 2's area, the one holding the date series.
                    Axis x = chart.ChartAreas[1].AxisX;
                    Series dates = chart.Series.Single(s => s.ChartArea == chart.ChartAreas[1].Name);
                    Assert.Equal(3, dates.Points.Count);
                    // Every date point's x value must fall between that area's own axis bounds.
                    Assert.All(dates.Points, p => Assert.InRange(p.XValue, x.Minimum, x.Maximum));
                }
            }
        }
    }
}
