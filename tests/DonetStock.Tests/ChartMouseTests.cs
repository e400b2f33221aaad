/*
 * Drives drawing tools, box zoom, scrolling and the cross hair through TestChart's mouse and key
 * helpers, which move the real pointer and raise the control's own handlers. Each test fills
 * prices, sets the spacing to 11 px, and refreshes before any input, so X and Y mapping line up
 * with the drawn records. The tests check which records and values end up under a drawn line, in
 * the visible window, or under the cross hair.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DonetStock;
using Xunit;

namespace DonetStock.Tests
{
    public class ChartMouseTests
    {
        [Fact]
        public void DrawnSegmentIsPickedAndDraggedWithTheMouse()
        {
            using (var chart = new TestChart())
            {
                int main = chart.Prices(40);
                chart.AxisSpace = 11;
                chart.RefreshGraph();
                // Segment gives a PaintLineSegment, and GannBox gives null.
                PaintLineBase line = chart.CreatePaintLine(PaintLineType.Segment);
                Assert.IsType<PaintLineSegment>(line);
                Assert.Null(chart.CreatePaintLine(PaintLineType.GannBox));
                // The line needs its chart and panel set before Init places its points.
                line.CgInstance = chart;
                line.OwnedPanelID = main;
                var start = new Point((int)chart.GetX(20), (int)chart.GetY(main, 105));
                chart.Mouse("move", start);
                Assert.True(line.Init(start));
                chart.DicChartPanel[main].PaintLineList.Add(line);
                // Init put the first end on Day(19)'s record and the second on the value 105.
                Assert.Equal(chart.GetRecordByTime(TestChart.Day(19)), chart.GetRecordByTime(line.PointList[0].Key));
                Assert.Equal(105, line.PointList[1].Value, 0);

                // Press between the two ends, drag three records right and 40 px up.
                var press = new Point(start.X - 5, start.Y);
                chart.Mouse("down", press);
                Assert.True(line.Selected);
                // At 11 px per record, 33 px moves three records.
                var to = new Point(press.X + 33, press.Y - 40);
                chart.Mouse("move", to);
                chart.Mouse("up", to);
                // Both ends moved three records: Day(19) to Day(22), and the second end from
                // Day(20) to Day(23).
                Assert.Equal(chart.GetRecordByTime(TestChart.Day(22)), chart.GetRecordByTime(line.PointList[0].Key));
                Assert.Equal(chart.GetRecordByTime(TestChart.Day(23)), chart.GetRecordByTime(line.PointList[1].Key));
                // The new value is the one at 40 px above the start, to 1 decimal.
                Assert.Equal(chart.GetValueByPoint(new Point(to.X, start.Y - 40)), line.PointList[1].Value, 1);
            }
        }

        [Fact]
        public void LinesStartedRightOfTheDataTakeTheLastRecord()
        {
            using (var chart = new TestChart())
            {
                int main = chart.Prices(10);
                chart.AxisSpace = 11;
                chart.RefreshGraph();
                // A right click in the empty plot area right of the newest bar.
                var at = new Point((int)chart.GetX(9) + 100, (int)chart.GetY(main, 105));
                foreach (PaintLineType type in new[] { PaintLineType.Rectangle, PaintLineType.Ellipse, PaintLineType.Triangle, PaintLineType.UpArrow, PaintLineType.DownArrow,
                    PaintLineType.PeriodicLine, PaintLineType.PriceTag, PaintLineType.FibonacciEllipse, PaintLineType.FibonacciTimeZones, PaintLineType.TimeRuler })
                {
                    PaintLineBase line = chart.CreatePaintLine(type);
                    line.CgInstance = chart;
                    line.OwnedPanelID = main;
                    Assert.True(line.Init(at), type.ToString());
                    // Each listed type puts its first point on record 10, the last of the 10 rows.
                    Assert.Equal(10, chart.GetRecordByTime(line.PointList[0].Key));
                }
            }
        }

        /// <summary>
        /// Subclassing exposes the protected box corners and ZoomPrecinct.
        /// </summary>
        class BoxChart : TestChart
        {
            /// <summary>A box drawn with the mouse from a to b, then released.</summary>
            public void Box(Point a, Point b)
            {
                beginPrecinctPoint = a;
                endPrecinctPoint = b;
                ZoomPrecinct();
            }
        }

        [Fact]
        public void BoxZoomNearTheOldestRecordStartsAtTheFirstRecord()
        {
            using (var chart = new BoxChart())
            {
                int main = chart.Prices(60);
                chart.AxisSpace = 11;
                chart.RefreshGraph();
                int y = (int)chart.GetY(main, 105);
                // Ten records, more than half of what fits at spacing 51, end at record 10.
                chart.Box(new Point((int)chart.GetX(0), y), new Point((int)chart.GetX(9), y));
                // Zooming to ten records changes the spacing from 11 to 51.
                Assert.Equal(51, chart.AxisSpace);
                Assert.Equal(1, chart.FirstVisibleRecord);
                Assert.Equal(10, chart.LastVisibleRecord);
                using (var image = (Bitmap)chart.GetImage())
                {
                    Assert.Equal(new Size(800, 600), image.Size);
                }
            }
        }

        [Fact]
        public void KeysAndWheelScrollAndZoomTheVisibleRecords()
        {
            using (var chart = new TestChart())
            {
                int main = chart.Prices(200);
                chart.AxisSpace = 12; // even spacings drop to odd ones
                Assert.Equal(11, chart.AxisSpace);
                chart.RefreshGraph();
                // 800 px / 11 px = 72 records, ending at the newest one.
                Assert.Equal(129, chart.FirstVisibleRecord);
                // 200 − 72 + 1 = 129, so the window ends on the newest record.
                Assert.Equal(200, chart.LastVisibleRecord);

                // Left shifts the window back one record without changing the spacing.
                chart.Key(Keys.Left);
                Assert.Equal(128, chart.FirstVisibleRecord);
                Assert.Equal(199, chart.LastVisibleRecord);
                double high = 0;
                // Rows 127 to 198 are records 128 to 199, so the maximum comes only from visible
                // data.
                for (int i = 127; i < 199; i++) high = Math.Max(high, chart.Num("High", i));
                Assert.Equal(high, chart.DicChartPanel[main].MaxValue[0]);

                // A wheel delta of 120 widens the spacing from 11 to 13. The last record stays at
                // 199 and the first becomes 199 − 61 + 1 = 139.
                chart.Mouse("wheel", new Point(400, 300), 120);
                Assert.Equal(13, chart.AxisSpace);
                Assert.Equal(199 - 800 / 13 + 1, chart.FirstVisibleRecord);
                Assert.Equal(199, chart.LastVisibleRecord);
                // Down returns the spacing to 11 and the window to 128 to 199.
                chart.Key(Keys.Down);
                Assert.Equal(11, chart.AxisSpace);
                Assert.Equal(128, chart.FirstVisibleRecord);

                // A view that has left the newest record stays put when data arrives.
                chart.SetValue("Close", 120, TestChart.Day(200));
                chart.RefreshGraph();
                Assert.Equal(199, chart.LastVisibleRecord);
                chart.ScrollRight(50);
                // Scrolling right stops at the new newest record, 201.
                Assert.Equal(201, chart.LastVisibleRecord);
                chart.ScrollLeft(500);
                // Scrolling left stops at record 1, leaving 72 records in view.
                Assert.Equal(1, chart.FirstVisibleRecord);
                Assert.Equal(72, chart.LastVisibleRecord);
            }
        }

        [Fact]
        public void DoubleClickShowsTheCrossHairThatFollowsMouseAndKeys()
        {
            using (var chart = new TestChart())
            {
                int main = chart.Prices(40);
                chart.SetCrossHair(main, Color.Lime, 1);
                chart.AxisSpace = 11;
                chart.RefreshGraph();
                var p = new Point((int)chart.GetX(25), (int)chart.GetY(main, 110));
                // A double-click (clicks = 2) turns the cross hair on, and the same press at the
                // end turns it off.
                chart.Mouse("down", p, 2);
                Assert.True(chart.ShowCrossHair);
                chart.Mouse("move", p);
                // The cross hair follows the pointer to record 25 and value 110, to 0 decimals.
                Assert.Equal(25, chart.CrossOverIndex);
                Assert.Equal(110, chart.GetCrossOverValue(), 0);

                // The left key moves one record and snaps to its close.
                chart.Key(Keys.Left);
                Assert.Equal(24, chart.CrossOverIndex);
                Assert.Equal(chart.Num("Close", 24), chart.GetCrossOverValue(), 0);
                int y = (int)chart.GetY(main, chart.Num("Close", 24));
                using (var image = (Bitmap)chart.GetImage())
                {
                    // The vertical line is checked at y = 200 and the horizontal one at x = 100.
                    Assert.True(TestChart.Near(image, chart.GetX(24), 200, Color.Lime));
                    Assert.True(TestChart.Near(image, 100, y, Color.Lime));
                }
                chart.Mouse("down", p, 2);
                Assert.False(chart.ShowCrossHair);
            }
        }
    }
}
