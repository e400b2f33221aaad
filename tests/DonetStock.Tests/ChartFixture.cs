using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DonetStock;
using Xunit;

// Windows Forms objects are made on one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DonetStock.Tests
{
    /// <summary>
    /// A ChartGraph on a shown form, with the mouse events reachable as the control raises them.
    /// </summary>
    public class TestChart : ChartGraph
    {
        public Form Host;

        public TestChart()
        {
            Host = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), ClientSize = new Size(800, 600) };
            Dock = DockStyle.Fill;
            Host.Controls.Add(this);
            Host.Show();
            Application.DoEvents();
            DataSource = new DataTable();
            SetCalenderScaleField("Time");
        }

        public static DateTime Day(int i)
        {
            return new DateTime(2024, 1, 1).AddDays(i);
        }

        /// <summary>Close of row i: a wave on a slow rise, two decimals.</summary>
        public static double Close(int i)
        {
            return Math.Round(100 + 10 * Math.Sin(i / 5.0) + 0.3 * i, 2);
        }

        /// <summary>
        /// Adds a candle "K" (Open, High, Low, Close) and a Volume column, calls before (for example
        /// to add indicators) and sets rows bars, Close last.
        /// </summary>
        public int Prices(int rows, Action<int> before = null)
        {
            int panel = AddChartPanel();
            AddCandle("K", "Open", "High", "Low", "Close", panel, true);
            DataSource.Columns.Add("Volume");
            if (before != null) before(panel);
            for (int i = 0; i < rows; i++)
            {
                double open = i == 0 ? Close(0) - 1 : Close(i - 1);
                double close = Close(i);
                SetValue("Open", open, Day(i));
                SetValue("High", Math.Max(open, close) + 1, Day(i));
                SetValue("Low", Math.Min(open, close) - 1, Day(i));
                SetValue("Volume", 1000 + 37 * (i % 7), Day(i));
                SetValue("Close", close, Day(i));
            }
            return panel;
        }

        public double Num(string field, int row)
        {
            return Convert.ToDouble(GetValue(field, row));
        }

        /// <summary>Puts the real pointer at p (client coordinates) and raises the event.</summary>
        public void Mouse(string kind, Point p, int clicks = 1)
        {
            Cursor.Position = PointToScreen(p);
            Application.DoEvents();
            var e = new MouseEventArgs(MouseButtons.Left, clicks, p.X, p.Y, 0);
            if (kind == "down") OnMouseDown(e);
            else if (kind == "move") OnMouseMove(e);
            else if (kind == "wheel") OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, clicks));
            else OnMouseUp(e);
        }

        public void Key(Keys key)
        {
            OnPreviewKeyDown(new PreviewKeyDownEventArgs(key));
            OnKeyUp(new KeyEventArgs(key));
        }

        /// <summary>True when a pixel within 2 px of (x, y) is close to colour c (edges are anti-aliased).</summary>
        public static bool Near(Bitmap image, float x, float y, Color c)
        {
            for (int dx = -2; dx <= 2; dx++)
                for (int dy = -2; dy <= 2; dy++)
                {
                    Color p = image.GetPixel((int)x + dx, (int)y + dy);
                    if (Math.Abs(p.R - c.R) + Math.Abs(p.G - c.G) + Math.Abs(p.B - c.B) < 120)
                        return true;
                }
            return false;
        }

        /// <summary>
        /// The chart's two loop threads post redraws to the control; waiting until they have
        /// nothing pending keeps them from posting to a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            bool wait = disposing && !IsDisposed;
            for (int i = 0; wait && checkShowValuePanelFlag && i < 20; i++)
            {
                System.Threading.Thread.Sleep(50);
            }
            System.Threading.Thread.Sleep(wait ? 100 : 0);
            base.Dispose(disposing);
            if (disposing) Host.Dispose();
        }
    }
}
