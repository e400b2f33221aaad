/*
 * Draws candles, lines, bars, signal marks, chips and a gradient background on a TestChart, then
 * reads pixels from GetImage to check where and in what colour each is drawn. TestChart.Near
 * allows for anti-aliased edges by searching a 5x5 block with a colour tolerance. The tests also
 * check that the panel's MaxValue and MinValue follow the visible data. After RefreshGraph, the X
 * and Y mapping methods place each sample point.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using DonetStock;
using Xunit;

namespace DonetStock.Tests
{
    public class ChartDrawingTests
    {
        [Fact]
        public void CandlesScaleToTheVisibleRangeAndDrawInTheirColours()
        {
            using (var chart = new TestChart())
            {
                int main = chart.Prices(60);
                chart.AxisSpace = 11;
                chart.RefreshGraph();
                // 700 px / 11 px hold 72 records, so all 60 are visible.
                Assert.Equal(1, chart.FirstVisibleRecord);
                // Visible records run from 1 to 60, so the range starts at record 1, not at row 0.
                Assert.Equal(60, chart.LastVisibleRecord);
                ChartPanel cp = chart.DicChartPanel[main];
                var candle = (CandleSeries)chart.GetSeries("K");
                double high = 0, low = double.MaxValue;
                for (int i = 0; i < 60; i++)
                {
                    high = Math.Max(high, chart.Num("High", i));
                    low = Math.Min(low, chart.Num("Low", i));
                }
                // The main panel's range is the highest High and lowest Low over all 60 rows.
                Assert.Equal(high, cp.MaxValue[0]);
                Assert.Equal(low, cp.MinValue[0]);
                // MaxRecord and MinRecord are row indexes pointing at those extremes.
                Assert.Equal(high, chart.Num("High", candle.MaxRecord));
                Assert.Equal(low, chart.Num("Low", candle.MinRecord));

                int down = 20; // Close(20) < Close(19)
                // For this row the close is below the open, so it is a falling candle.
                Assert.True(chart.Num("Close", down) < chart.Num("Open", down));
                using (var image = (Bitmap)chart.GetImage())
                {
                    float mid = (float)(chart.Num("Open", down) + chart.Num("Close", down)) / 2;
                    // The centre of a falling candle's body is filled SkyBlue.
                    Assert.Equal(Color.SkyBlue.ToArgb(), image.GetPixel((int)chart.GetX(down), (int)chart.GetY(main, mid, candle)).ToArgb());
                    // The shadow above the body is drawn in the middle colour, white by default.
                    Assert.True(TestChart.Near(image, chart.GetX(down), chart.GetY(main, chart.Num("High", down), candle) + 2, Color.White));
                }
            }
        }

        [Fact]
        public void LinesAndBarsDrawThroughTheirValues()
        {
            using (var chart = new TestChart())
            {
                int main = chart.AddChartPanel();
                int sub = chart.AddChartPanel();
                chart.AddLine("Avg", main);
                chart.SetLine("Avg", "AVG", Color.Yellow, 1, 0.01, 2, DashStyle.Solid);
                chart.AddBar("Vol", sub);
                chart.SetBar("Vol", "VOL", Color.Red, Color.Lime, 1, 1, 0, BarType.Bar);
                for (int i = 0; i < 30; i++)
                {
                    chart.SetValue("Avg", TestChart.Close(i), TestChart.Day(i));
                    // Volumes are 500 + 10i, from 500 up to 790 at i = 29.
                    chart.SetValue("Vol", 500 + 10 * i, TestChart.Day(i));
                }
                chart.AxisSpace = 11;
                chart.RefreshGraph();
                // Bars grow from 0, so 0 stays inside their range.
                Assert.Equal(0, chart.DicChartPanel[sub].MinValue[0]);
                // The highest bar value, at i = 29, is 790.
                Assert.Equal(790, chart.DicChartPanel[sub].MaxValue[0]);
                using (var image = (Bitmap)chart.GetImage())
                {
                    // Samples rows 3, 10, 17 and 24.
                    for (int i = 3; i < 30; i += 7)
                    {
                        Assert.True(TestChart.Near(image, chart.GetX(i), chart.GetY(main, TestChart.Close(i)), Color.Yellow), "line at " + i);
                        // 250 + 5i is half of that row's volume, so the point sits mid-bar. Either
                        // colour given to SetBar is accepted.
                        Assert.True(TestChart.Near(image, chart.GetX(i), chart.GetY(sub, 250 + 5 * i), Color.Red) || TestChart.Near(image, chart.GetX(i), chart.GetY(sub, 250 + 5 * i), Color.Lime), "bar at " + i);
                    }
                }
            }
        }

        [Fact]
        public void SignalMarksDrawAtTheirValueAndCanBeHit()
        {
            using (var chart = new TestChart())
            {
                int main = chart.Prices(40);
                // AddMark returns the series, which gives access to MarkTypeField for the checks
                // below.
                MarkSeries ms = chart.AddMark(main, "Sig", "SIG", 0.01, 2);
                // Each mark type gets its own colour: up arrows are magenta and down arrows cyan.
                chart.SetMark("Sig", MarkType.UpArrow, Color.Magenta);
                chart.SetMark("Sig", MarkType.DownArrow, Color.Cyan);
                // The up arrow sits 1 below row 10's Low and the down arrow 1 above row 30's High,
                // so neither overlaps its candle.
                chart.SetMarkValue("Sig", chart.Num("Low", 10) - 1, MarkType.UpArrow, "buy", 10);
                chart.SetMarkValue("Sig", chart.Num("High", 30) + 1, MarkType.DownArrow, "sell", 30);
                chart.AxisSpace = 11;
                chart.RefreshGraph();
                // The mark type is stored in a separate field under its enum name.
                Assert.Equal("UpArrow", chart.GetValue(ms.MarkTypeField, 10).ToString());
                float x = chart.GetX(10), y = chart.GetY(main, chart.Num("Sig", 10), ms);
                RectangleF scope = CommonMethod.GetSignaleMarkScope(x, y, 11, MarkType.UpArrow);
                // An up arrow's 11 px hit area starts at its value's y and extends downward.
                Assert.True(scope.Top >= y - 0.01 && scope.Height == 11);
                using (var image = (Bitmap)chart.GetImage())
                {
                    // The up arrow is drawn just below its value, and the down arrow (next check)
                    // just above.
                    Assert.True(TestChart.Near(image, x, y + 1, Color.Magenta));
                    Assert.True(TestChart.Near(image, chart.GetX(30), chart.GetY(main, chart.Num("Sig", 30), ms) - 1, Color.Cyan));
                }
                // The mark's range is inside the panel, so a hit test at its row finds it.
                Assert.Same(ms, chart.JudgeSelectSeries(10, (int)(y + 4), 0, true));
            }
        }

        [Fact]
        public void ChipsTakeTheRightStripAndMapAmountsBothWays()
        {
            using (var chart = new TestChart())
            {
                int main = chart.Prices(30);
                chart.AddChips("Buy", "Sell", main);
                chart.SetChips("Chips", Color.White, Color.Orange, Color.Green, main);
                // AddChips gives chips 30 percent of the width.
                Assert.Equal(30, chart.ChipPercent);
                for (int p = 95; p <= 110; p += 3)
                {
                    // Buy amounts at prices 95, 98 … 110 are 5 to 20. Sell amounts one price
                    // higher are 10 to 40.
                    chart.SetChipsValue(main, "Buy", p, p - 90);
                    chart.SetChipsValue(main, "Sell", p + 1, 2 * (p - 90));
                }
                // The largest amount is Sell at 111: 2 × (110 − 90) = 40.
                Assert.Equal(40, chart.DicChartPanel[main].ChipsSeries.MaxValue);
                float x = chart.GetChipX(main, 10, "Sell");
                // GetChipXValue inverts GetChipX, so 10 comes back to 3 decimals.
                Assert.Equal(10, chart.GetChipXValue(main, x), 3);
                // The chip strip starts after 70 % of the 800 px width.
                Assert.Equal(560, chart.GetNoChipTransverseWidth());
                chart.RefreshGraph();
                using (var image = (Bitmap)chart.GetImage())
                {
                    // The strip is 240 px wide (30 % of 800) from x = 560, so its middle is 680.
                    float middle = 560 + 240 / 2f;
                    // Buy at 104 is drawn orange left of the middle, and Sell at 105 green to its
                    // right.
                    Assert.True(TestChart.Near(image, middle - 10, chart.GetY(main, 104), Color.Orange));
                    Assert.True(TestChart.Near(image, middle + 10, chart.GetY(main, 105), Color.Green));
                }
            }
        }

        [Fact]
        public void SnapshotHoldsTheComposedChart()
        {
            using (var chart = new TestChart())
            {
                int main = chart.Prices(60);
                chart.SetTitle(main, "K");
                chart.SetBackColor(main, Color.Navy, Color.Black);
                chart.RefreshGraph();
                using (var image = (Bitmap)chart.GetImage())
                {
                    // The snapshot has the host's 800x600 client size.
                    Assert.Equal(new Size(800, 600), image.Size);
                    // The gradient starts at the top of the panel.
                    Color top = image.GetPixel(400, 2);
                    // A pixel near the top is navy, not black.
                    Assert.True(top.B > 100 && top.R < 20, top.ToString());
                    int colours = 0;
                    // Every fourth pixel along y = 300 is compared with the left edge. More than
                    // 10 differences means the chart drew content across the width.
                    for (int x = 0; x < 800; x += 4)
                        if (image.GetPixel(x, 300).ToArgb() != image.GetPixel(0, 300).ToArgb()) colours++;
                    Assert.True(colours > 10);
                }
            }
        }
    }
}
