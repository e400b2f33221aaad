/*
 * Checks the chart's indicators against reference formulas that the test recomputes from the same
 * prices. Each test fills sixty rows with TestChart.Prices, or sets single values with SetValue,
 * and adds indicators to a panel. It then reads the computed fields back with Num and compares
 * them to six decimal places. The static helpers Series, Sma, Ema and Mean rebuild the expected
 * values. Sma and Ema shorten their period to r + 1 on the first rows, so they match the chart
 * from row 0. The last test only checks that every indicator type yields a finite value on the
 * final row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DonetStock;
using Xunit;

namespace DonetStock.Tests
{
    public class IndicatorTests
    {
        /// <summary>
        /// Row count shared by Series and every loop. The last row is 59, so MA50, the 26-period
        /// EMA and the 20-row BOLL window all have full windows there.
        /// </summary>
        const int Rows = 60;

        static double[] Series(Func<int, double> f)
        {
            // Calls f on each index 0..Rows-1. It is used both to read chart fields and to compute
            // per-row formula inputs.
            return Enumerable.Range(0, Rows).Select(f).ToArray();
        }

        /// <summary>SMA(X,N,M) with N = r + 1 on the first N rows, as the chart computes it.</summary>
        static double[] Sma(double[] x, int n, int m)
        {
            // Each row is s[r] = (m*x[r] + (k-m)*s[r-1]) / k. With n = 3 and m = 1, row 0 has k =
            // 1, so s[0] = x[0]. Row 1 has k = 2, so s[1] = (x[1] + s[0]) / 2. From row 2 on, k =
            // 3.
            var s = new double[x.Length];
            for (int r = 0; r < x.Length; r++)
            {
                // Clamping k lets the first rows weight only the rows that exist. At r = 0 with m
                // = 1 the weight on the previous value is 0, so the 0 used in place of s[-1] has
                // no effect.
                int k = Math.Min(n, r + 1);
                s[r] = (m * x[r] + (k - m) * (r > 0 ? s[r - 1] : 0)) / k;
            }
            return s;
        }

        /// <summary>
        /// Rows before 'from' stay 0. At r = from = 0, k is 1, so e[0] = x[0]. With from = 1, row 0
        /// stays 0 and e[1] = 2*x[1]/3, because k = 2 and its predecessor is 0.
        /// </summary>
        static double[] Ema(double[] x, int n, int from)
        {
            var e = new double[x.Length];
            for (int r = from; r < x.Length; r++)
            {
                int k = Math.Min(n, r + 1);
                e[r] = (2 * x[r] + (k - 1) * (r > 0 ? e[r - 1] : 0)) / (k + 1);
            }
            return e;
        }

        static double Mean(double[] x, int r, int n)
        {
            // Averages the last min(n, r+1) values ending at row r. For r = 2 and n = 5 that is
            // rows 0..2. For r = 59 and n = 20 it is rows 40..59.
            return x.Skip(Math.Max(0, r - n + 1)).Take(Math.Min(n, r + 1)).Average();
        }

        [Fact]
        public void MaEmaMacdRsiBollAndKdjMatchTheirFormulas()
        {
            using (var chart = new TestChart())
            {
                // The callback receives the panel the indicators are added to. The field names
                // given to SetParam are the names Num reads back below.
                chart.Prices(Rows, panel =>
                {
                    // Six periods, one per output field in the same order. Only MA5 is checked.
                    chart.AddIndicator(IndicatorType.MA).SetParam(new[] { "MA5", "MA10", "MA20", "MA30", "MA40", "MA50" }, new[] { "Close" }, new double[] { 5, 10, 20, 30, 40, 50 }, panel);
                    chart.AddIndicator(IndicatorType.EMA).SetParam(new[] { "EMA" }, new[] { "Close" }, new double[] { 12 }, panel);
                    // Period 20 and band width of 2 standard deviations. These match the window at
                    // 70 and the factor at 73.
                    chart.AddIndicator(IndicatorType.BOLL).SetParam(new[] { "BOLL.M", "BOLL.U", "BOLL.D" }, new[] { "Close" }, new double[] { 20, 2 }, panel);
                    // Short 12, long 26 and signal 9. These match the Ema calls at 77 and 78.
                    chart.AddIndicator(IndicatorType.MACD).SetParam(new[] { "MACD", "DIFF", "DEA" }, new[] { "Close" }, new double[] { 12, 26, 9 }, panel);
                    chart.AddIndicator(IndicatorType.RSI).SetParam(new[] { "RSI" }, new[] { "Close" }, new double[] { 6 }, panel);
                    // A 9-row high/low window and two 3-row smoothings. They match the rsv window
                    // and the Sma(..., 3, 1) calls below.
                    chart.AddIndicator(IndicatorType.KDJ).SetParam(new[] { "K", "D", "J" }, new[] { "Close", "High", "Low" }, new double[] { 9, 3, 3 }, panel);
                });
                double[] c = Series(TestChart.Close);
                // High and Low are read back from the chart rather than recomputed, so the KDJ
                // reference uses exactly the values the chart holds.
                double[] h = Series(i => chart.Num("High", i)), l = Series(i => chart.Num("Low", i));
                int last = Rows - 1;

                Assert.Equal((c[55] + c[56] + c[57] + c[58] + c[59]) / 5, chart.Num("MA5", last), 6);
                // At row 2 MA5 has only three closes, so it must average just those three.
                Assert.Equal(c.Take(3).Average(), chart.Num("MA5", 2), 6);
                // The first EMA value equals the close, as in Ema with from = 0, where k = 1.
                Assert.Equal(c[0], chart.Num("EMA", 0), 6);
                Assert.Equal(Ema(c, 12, 0)[last], chart.Num("EMA", last), 6);

                double m = Mean(c, last, 20);
                // Population deviation: the sum of squares over the last 20 closes is divided by
                // 20, not 19. The mean m comes from the same window.
                double sd = Math.Sqrt(c.Skip(Rows - 20).Sum(v => (v - m) * (v - m)) / 20);
                Assert.Equal(m, chart.Num("BOLL.M", last), 6);
                Assert.Equal(m + 2 * sd, chart.Num("BOLL.U", last), 6);
                Assert.Equal(m - 2 * sd, chart.Num("BOLL.D", last), 6);

                // MACD starts on the second row: DIFF = EMA12 - EMA26, DEA = EMA(DIFF, 9), MACD = 2(DIFF - DEA).
                double[] diff = Series(i => Ema(c, 12, 1)[i] - Ema(c, 26, 1)[i]);
                // DEA is smoothed from row 1 as well, so dea[0] stays 0 like diff's own start.
                double[] dea = Ema(diff, 9, 1);
                Assert.Equal(diff[last], chart.Num("DIFF", last), 6);
                Assert.Equal(dea[last], chart.Num("DEA", last), 6);
                Assert.Equal(2 * (diff[last] - dea[last]), chart.Num("MACD", last), 6);

                // The first row has no earlier close, so its change is 0.
                double[] up = Series(i => Math.Max(c[i] - (i > 0 ? c[i - 1] : c[i]), 0));
                double[] move = Series(i => Math.Abs(c[i] - (i > 0 ? c[i - 1] : c[i])));
                // RSI is 100 times the ratio of two SMA(…, 6, 1) smoothings, one of the up moves
                // and one of the absolute moves.
                Assert.Equal(Sma(up, 6, 1)[last] / Sma(move, 6, 1)[last] * 100, chart.Num("RSI", last), 6);

                double[] rsv = Series(i =>
                {
                    // Skip(max(0, i-8)).Take(min(9, i+1)) covers rows i-8..i, or 0..i near the
                    // start. For example, i = 3 gives rows 0..3.
                    double hhv = h.Skip(Math.Max(0, i - 8)).Take(Math.Min(9, i + 1)).Max();
                    double llv = l.Skip(Math.Max(0, i - 8)).Take(Math.Min(9, i + 1)).Min();
                    // Places the close within the window's range on a 0–100 scale. It divides by
                    // hhv - llv, so each window's High and Low must differ.
                    return (c[i] - llv) / (hhv - llv) * 100;
                });
                // K smooths RSV over 3 rows with weight 1, D smooths K the same way, and J = 3K -
                // 2D.
                double[] k = Sma(rsv, 3, 1), d = Sma(k, 3, 1);
                Assert.Equal(k[last], chart.Num("K", last), 6);
                Assert.Equal(d[last], chart.Num("D", last), 6);
                Assert.Equal(3 * k[last] - 2 * d[last], chart.Num("J", last), 6);
            }
        }

        [Fact]
        public void ChaikinOscAndLwrMatchTheirFormulas()
        {
            using (var chart = new TestChart())
            {
                chart.Prices(Rows, panel =>
                {
                    // Sources in the order High, Close, Low, Volume. The 10- and 20-row periods
                    // are the two means compared at 120. MACH is not checked.
                    chart.AddIndicator(IndicatorType.CHAIKIN).SetParam(new[] { "CHAIKIN", "MACH" }, new[] { "High", "Close", "Low", "Volume" }, new double[] { 10, 20, 6 }, panel);
                    // OSC is the close minus its 10-row mean. MAOSC is not checked.
                    chart.AddIndicator(IndicatorType.OSC).SetParam(new[] { "OSC", "MAOSC" }, new[] { "Close" }, new double[] { 10, 6 }, panel);
                    chart.AddIndicator(IndicatorType.LWR).SetParam(new[] { "LK", "LD" }, new[] { "Close", "High", "Low" }, new double[] { 9, 3, 3 }, panel);
                });
                double[] c = Series(TestChart.Close);
                double[] h = Series(i => chart.Num("High", i)), l = Series(i => chart.Num("Low", i)), v = Series(i => chart.Num("Volume", i));
                int last = Rows - 1;

                // The accumulation line adds volume times the close location (2C - H - L) / (H - L).
                double[] adl = new double[Rows];
                // The accumulation line is a running sum starting from 0 at row 0. It divides by H
                // - L, so every row needs H ≠ L.
                for (int i = 0; i < Rows; i++)
                    adl[i] = (i > 0 ? adl[i - 1] : 0) + v[i] * (2 * c[i] - h[i] - l[i]) / (h[i] - l[i]);
                // CHAIKIN is checked as the difference of simple 10- and 20-row means of the
                // accumulation line.
                Assert.Equal(Mean(adl, last, 10) - Mean(adl, last, 20), chart.Num("CHAIKIN", last), 6);

                Assert.Equal(c[last] - Mean(c, last, 10), chart.Num("OSC", last), 6);

                double[] rsv = Series(i =>
                {
                    double hhv = h.Skip(Math.Max(0, i - 8)).Take(Math.Min(9, i + 1)).Max();
                    double llv = l.Skip(Math.Max(0, i - 8)).Take(Math.Min(9, i + 1)).Min();
                    return (c[i] - llv) / (hhv - llv) * 100;
                });
                double[] k = Sma(rsv, 3, 1), d = Sma(k, 3, 1);
                // With the same 9, 3, 3 parameters, LK and LD are 100 minus KDJ's K and D.
                Assert.Equal(100 - k[last], chart.Num("LK", last), 6);
                Assert.Equal(100 - d[last], chart.Num("LD", last), 6);
            }
        }

        [Fact]
        public void SarAcceleratesWhileThePriceKeepsRising()
        {
            using (var chart = new TestChart())
            {
                // Builds its own panel and candle instead of calling Prices, so the prices are
                // exactly linear. Bar i has Low 99+i, High 101+i and Close 100+i.
                int panel = chart.AddChartPanel();
                chart.AddCandle("K", "Open", "High", "Low", "Close", panel, true);
                // 10, 2 and 20 are the period, the STEP percent and the MAXP percent used below.
                chart.AddIndicator(IndicatorType.SAR).SetParam(new[] { "SAR" }, new[] { "Close", "High", "Low" }, new double[] { 10, 2, 20 }, panel);
                for (int i = 0; i < 20; i++)
                {
                    chart.SetValue("Open", 100 + i, TestChart.Day(i));
                    chart.SetValue("High", 101 + i, TestChart.Day(i));
                    chart.SetValue("Low", 99 + i, TestChart.Day(i));
                    chart.SetValue("Close", 100 + i, TestChart.Day(i));
                }
                // Every bar makes a new high, so the factor grows by STEP (2 %) up to MAXP (20 %)
                // and the SAR moves that share of the way to the highest high, below the last two lows.
                double sar = 99, af = 4;
                // Row 1's SAR is row 0's low, 99. The factor starts at 4, so the first step at row
                // 2 makes it 6.
                Assert.Equal(sar, chart.Num("SAR", 1), 6);
                for (int r = 2; r < 20; r++)
                {
                    // The factor reaches the cap of 20 at row 9, since 4 + 2*8 = 20, and stays
                    // there.
                    af = Math.Min(af + 2, 20);
                    // The highest high at row r is 101+r, and the cap 98+r is the previous bar's
                    // low. At row 2: min(99 + 0.06*(103-99), 100) = 99.24.
                    sar = Math.Min(sar + af / 100 * (101 + r - sar), 99 + r - 1);
                    Assert.Equal(sar, chart.Num("SAR", r), 6);
                }
            }
        }

        [Fact]
        public void EveryIndicatorTypeComputesFromThePrices()
        {
            using (var chart = new TestChart())
            {
                var indicators = new List<BaseIndicator>();
                chart.Prices(Rows, panel =>
                {
                    // All indicators go on one extra panel, away from the price panel.
                    int sub = chart.AddChartPanel();
                    // Every enum value is covered, so a newly added type is tested here too.
                    foreach (IndicatorType type in Enum.GetValues(typeof(IndicatorType)))
                    {
                        BaseIndicator ind = chart.AddIndicator(type);
                        Assert.NotNull(ind);
                        // WVAD takes its sources in another order than it lists them; BS takes the candle.
                        string[] sources = type == IndicatorType.WVAD ? new[] { "Close", "Open", "High", "Low", "Volume" }
                            : type == IndicatorType.BS ? new[] { "K" } : ind.SourceDic.Keys.ToArray();
                        // Eight names of the form TYPE.0 … TYPE.7, so each output of each
                        // indicator gets a distinct field.
                        string[] fields = Enumerable.Range(0, 8).Select(i => type + "." + i).ToArray();
                        // Each indicator runs with its own default parameter values.
                        ind.SetParam(fields, sources, ind.IndParams.Select(p => p.ParamValue).ToArray(), sub);
                        indicators.Add(ind);
                    }
                });
                var missing = new List<string>();
                foreach (BaseIndicator ind in indicators)
                    // Signal marks are set only on the rows that signal.
                    foreach (BaseSeries bs in ind.GetSeriesList().Where(s => !(s is MarkSeries)))
                    {
                        // A candle series is checked through its close field, and every other
                        // series through its name.
                        string field = bs is CandleSeries ? ((CandleSeries)bs).CloseField : bs.Name;
                        double v;
                        // Convert.ToString turns a null cell into an empty string, which fails
                        // TryParse. Unset, NaN and infinite values are all reported together.
                        if (!double.TryParse(Convert.ToString(chart.GetValue(field, Rows - 1)), out v) || double.IsNaN(v) || double.IsInfinity(v))
                            missing.Add(ind.IndType + ":" + field);
                    }
                Assert.Empty(missing);
                // Confirms one indicator was created for each enum value.
                Assert.Equal(Enum.GetValues(typeof(IndicatorType)).Length, indicators.Count);
            }
        }
    }
}
