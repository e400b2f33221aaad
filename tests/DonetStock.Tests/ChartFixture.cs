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
            else OnMouseUp(e);
        }

        public Color Pixel(Bitmap image, float x, float y)
        {
            return image.GetPixel((int)x, (int)y);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing) Host.Dispose();
        }
    }
}
