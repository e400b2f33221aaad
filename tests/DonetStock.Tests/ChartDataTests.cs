/*
 * Tests ChartGraph's data and geometry on a TestChart hosted in an 800x600 form. SetValue keeps
 * rows in time order and returns the row it wrote. Time lookups return record numbers starting at
 * 1, and time keys convert both ways. Panels split the height, and values map onto a panel's work
 * area. The grid-step helper is checked as well.
 */
using System;
using System.Drawing;
using DonetStock;
using Xunit;

namespace DonetStock.Tests
{
    public class ChartDataTests
    {
        [Fact]
        public void SetValueKeepsRowsInTimeOrderAndUpdatesInPlace()
        {
            using (var chart = new TestChart())
            {
                int panel = chart.AddChartPanel();
                chart.AddLine("Close", panel);
                // SetValue returns the 0-based row index it wrote.
                Assert.Equal(0, chart.SetValue("Close", 12.5, TestChart.Day(5)));
                Assert.Equal(1, chart.SetValue("Close", 13.5, TestChart.Day(6)));
                // An earlier time is sorted in front; the same time updates its row.
                Assert.Equal(0, chart.SetValue("Close", 11.5, TestChart.Day(1)));
                // After Day(1) was inserted at row 0, Day(6) moved to row 2, and setting it again
                // updates that row.
                Assert.Equal(2, chart.SetValue("Close", 14, TestChart.Day(6)));
                Assert.Equal(3, chart.DataSource.Rows.Count);
                // Rows are now Day(1), Day(5), Day(6). Day(5) is row 1 but record 2, so record
                // numbers are row index + 1.
                Assert.Equal(2, chart.GetRecordByTime(TestChart.Day(5)));
                // A time with no row gives 0.
                Assert.Equal(0, chart.GetRecordByTime(TestChart.Day(9)));
                Assert.Equal(14, chart.Num("Close", 2));
                Assert.Equal(12.5, Convert.ToDouble(chart.GetValue("Close", TestChart.Day(5))));

                // The overload taking an int writes by row index.
                chart.SetValue("Close", 20, 0);
                Assert.Equal(20, chart.Num("Close", 0));
                // Row 7 is past the three rows, so the result is null.
                Assert.Null(chart.GetValue("Close", 7));
                // An unknown field gives -1 instead of a row index.
                Assert.Equal(-1, chart.SetValue("Nope", 1, TestChart.Day(2)));
                // Day(1) is 2024-01-02, and the key format is yyyyMMddHHmmss.
                Assert.Equal("20240102000000", CommonMethod.GetTimeKey(TestChart.Day(1)));
                Assert.Equal(TestChart.Day(1), CommonMethod.GetDateTimeByTimeKey("20240102000000"));
                Assert.Throws<FormatException>(() => CommonMethod.GetDateTimeByTimeKey("2024-01-02"));
            }
        }

        [Fact]
        public void PanelsShareTheHeightAndValuesMapOntoTheWorkArea()
        {
            using (var chart = new TestChart())
            {
                int main = chart.AddChartPanel();
                int sub = chart.AddChartPanel();
                Assert.NotEqual(main, sub);
                ChartPanel mp = chart.DicChartPanel[main], sp = chart.DicChartPanel[sub];
                // The two panels share 100 percent, the first is the main one, and they stack with
                // no gap over the 600 px height.
                Assert.Equal(100, mp.VerticalPercent + sp.VerticalPercent);
                Assert.True(mp.IsMain);
                Assert.False(sp.IsMain);
                Assert.Equal(mp.Rect.Bottom, sp.Rect.Top);
                Assert.Equal(600, mp.Rect.Height + sp.Rect.Height);

                chart.SetShapeMargin(main, 10, 4);
                chart.SetCalenderScale(main, new HorizontalScale());
                Assert.Equal(4, mp.CalenderScale.BottomMargin);
                chart.SetYScaleSpace(60, 40);
                chart.SetLeftYScale(main, Color.Red, Color.White, new Font(FontFamily.GenericSansSerif, 8), 0.5, 1, DecimalStyle.Common);
                Assert.Equal(0.5, mp.LeftYScale.Tick);
                // 800 px less the 60 and 40 px Y-scale spaces leaves 700.
                Assert.Equal(700, chart.GetTransverseWidth());

                mp.MaxValue[0] = 20;
                mp.MinValue[0] = 10;
                float top = mp.Rect.Y + mp.TitleHeight + mp.TopMargin;
                // MaxValue maps to the top of the work area, just below the title and the top
                // margin.
                Assert.Equal(top, chart.GetY(main, 20));
                // MinValue maps to the work area's bottom edge, to 3 decimals.
                Assert.Equal(top + chart.GetWorkSpaceY(main), chart.GetY(main, 10), 3);
                Assert.Equal(mp.Rect.Height - 25 - 4 - 30 - 10, chart.GetWorkSpaceY(main));

                double start = 0, step = 0;
                // The range 10.3 to 19.7 with 5 as the count gives a step of 2 that starts at 10.
                CommonMethod.GridScale(10.3, 19.7, 5, ref start, ref step, 0.5);
                Assert.Equal(2, step);
                Assert.Equal(10, start);
                // The true flag pads 12.5 to two decimals.
                Assert.Equal("12.50", CommonMethod.GetValueByDigit(12.5, 2, true));
            }
        }
    }
}
