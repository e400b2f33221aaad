// Stand-in for the MS Chart control (System.Windows.Forms.DataVisualization.Charting.Chart), which
// Mono leaves unimplemented (BeginInit and ChartAreas.Add throw). Written from its callers in 018
// (StrategyMonitor PlotChart, PlotSubChart) and 024 (StrategyStudio PlotChart, PlotSubChart): only the
// members they use. It keeps its areas, series, legends and titles and paints them plainly: the
// titles as text on top, each area as a rectangle (placed by its Position, or the automatic ones
// stacked evenly), and each series of an area as lines, columns or dots scaled to the area's range.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] palette = { Color.SteelBlue, Color.OrangeRed, Color.SeaGreen, Color.Goldenrod, Color.MediumPurple, Color.Sienna };

        /// <summary>
        /// Only these five formats are mapped. In this stub, any other ChartImageFormat value makes
        /// SaveImage throw KeyNotFoundException. The library Chart also writes Tiff and the EmfPlus
        /// and EmfDual formats.
        /// </summary>
        private static readonly Dictionary<ChartImageFormat, ImageFormat> formats = new Dictionary<ChartImageFormat, ImageFormat>
        {
            { ChartImageFormat.Jpeg, ImageFormat.Jpeg },
            { ChartImageFormat.Png, ImageFormat.Png },
            { ChartImageFormat.Bmp, ImageFormat.Bmp },
            { ChartImageFormat.Gif, ImageFormat.Gif },
            { ChartImageFormat.Emf, ImageFormat.Emf },
        };

        public Chart()
        {
            ChartAreas = new ChartAreaCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public ChartAreaCollection ChartAreas { get; }

        public SeriesCollection Series { get; } = new SeriesCollection();

        public LegendCollection Legends { get; } = new LegendCollection();

        public TitleCollection Titles { get; } = new TitleCollection();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Writes the chart as drawn on screen, at the control's size.</summary>
        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            using (Bitmap bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    Draw(g, new Rectangle(Point.Empty, bitmap.Size));
                }
                bitmap.Save(imageFileName, formats[format]);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientRectangle);
        }

        // The callers change series and axes without asking for a repaint: show their changes when the pointer comes back.
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Invalidate();
        }

        /// <summary>
        /// Legends are stored in this stub but never drawn, unlike the library Chart, which draws
        /// them.
        /// </summary>
        private void Draw(Graphics g, Rectangle bounds)
        {
            g.Clear(BackColor);
            int top = bounds.Top + 4;
            foreach (Title title in Titles)
            {
                if (!title.Visible || string.IsNullOrEmpty(title.Text))
                {
                    continue;
                }
                Font font = title.Font ?? Font;
                SizeF size = g.MeasureString(title.Text, font);
                using (Brush brush = new SolidBrush(title.ForeColor))
                {
                    g.DrawString(title.Text, font, brush, bounds.Left + (bounds.Width - size.Width) / 2, top);
                }
                top += (int)size.Height + 2;
            }
            int autoCount = 0;
            foreach (ChartArea area in ChartAreas)
            {
                if (area.Position.Auto) autoCount++;
            }
            int autoIndex = 0;
            int seriesIndex = 0;
            float autoHeight = autoCount == 0 ? 0 : (bounds.Bottom - top) / (float)autoCount;
            foreach (ChartArea area in ChartAreas)
            {
                RectangleF rect = area.Position.Auto
                    ? new RectangleF(bounds.Left, top + autoHeight * autoIndex++, bounds.Width, autoHeight)
                    : new RectangleF(bounds.Left + bounds.Width * area.Position.X / 100f, bounds.Top + bounds.Height * area.Position.Y / 100f,
                                     bounds.Width * area.Position.Width / 100f, bounds.Height * area.Position.Height / 100f);
                DrawArea(g, area, rect, ref seriesIndex);
            }
        }

        private void DrawArea(Graphics g, ChartArea area, RectangleF rect, ref int seriesIndex)
        {
            RectangleF plot = RectangleF.FromLTRB(rect.Left + 50, rect.Top + 6, rect.Right - 10, rect.Bottom - 34);
            if (plot.Width < 2 || plot.Height < 2)
            {
                return;
            }
            using (Brush back = new SolidBrush(area.BackColor.IsEmpty ? Color.White : area.BackColor))
            {
                g.FillRectangle(back, plot);
            }
            using (Pen border = new Pen(area.BorderColor.IsEmpty ? Color.Gray : area.BorderColor))
            {
                g.DrawRectangle(border, plot.X, plot.Y, plot.Width, plot.Height);
            }
            double xMin, xMax, yMin, yMax;
            area.AxisX.Range(out xMin, out xMax);
            area.AxisY.Range(out yMin, out yMax);
            using (Brush text = new SolidBrush(ForeColor))
            {
                StringFormat center = new StringFormat { Alignment = StringAlignment.Center };
                g.DrawString(area.AxisX.Title, Font, text, plot.Left + plot.Width / 2, plot.Bottom + 16, center);
                g.DrawString(area.AxisY.Title, Font, text, rect.Left + 2, plot.Top + plot.Height / 2);
                if (double.IsNaN(xMin) || double.IsNaN(xMax) || double.IsNaN(yMin) || double.IsNaN(yMax))
                {
                    return;
                }
                // Only the minimum and maximum of each axis are labelled in this stub. The library
                // Chart draws labelled intervals and grid lines.
                g.DrawString(yMax.ToString("G6"), Font, text, rect.Left + 2, plot.Top);
                g.DrawString(yMin.ToString("G6"), Font, text, rect.Left + 2, plot.Bottom - Font.Height);
                g.DrawString(xMin.ToString("G6"), Font, text, plot.Left, plot.Bottom + 2);
                g.DrawString(xMax.ToString("G6"), Font, text, plot.Right, plot.Bottom + 2, new StringFormat { Alignment = StringAlignment.Far });
            }
            if (xMax <= xMin) { xMin -= 0.5; xMax = xMin + 1; }
            if (yMax <= yMin) { yMin -= 0.5; yMax = yMin + 1; }
            Func<double, float> toX = x => (float)Math.Max(-1e6, Math.Min(1e6, plot.Left + (x - xMin) / (xMax - xMin) * plot.Width));
            Func<double, float> toY = y => (float)Math.Max(-1e6, Math.Min(1e6, plot.Bottom - (y - yMin) / (yMax - yMin) * plot.Height));
            g.SetClip(plot);
            foreach (Series series in area.SeriesOf())
            {
                Color color = series.Color.IsEmpty ? palette[seriesIndex % palette.Length] : series.Color;
                seriesIndex++;
                List<PointF> points = new List<PointF>();
                foreach (DataPoint point in series.Points)
                {
                    if (point.YValues.Length > 0 && !double.IsNaN(point.YValues[0]))
                    {
                        points.Add(new PointF(toX(point.XValue), toY(point.YValues[0])));
                    }
                }
                using (Pen pen = new Pen(color, Math.Max(1, series.BorderWidth)))
                using (Brush brush = new SolidBrush(color))
                {
                    // Column and Point get their own drawing here. In this stub every other chart
                    // type, such as Bar, Area or Candlestick, is drawn as plain lines, unlike the
                    // library Chart.
                    if (series.ChartType == SeriesChartType.Column)
                    {
                        float width = Math.Max(1, plot.Width / (points.Count * 1.5f));
                        float baseY = toY(Math.Max(yMin, Math.Min(0, yMax)));
                        foreach (PointF p in points)
                        {
                            g.FillRectangle(brush, p.X - width / 2, Math.Min(p.Y, baseY), width, Math.Abs(baseY - p.Y));
                        }
                    }
                    else if (series.ChartType == SeriesChartType.Point || points.Count == 1)
                    {
                        foreach (PointF p in points)
                        {
                            g.FillEllipse(brush, p.X - 2.5f, p.Y - 2.5f, 5, 5);
                        }
                    }
                    else if (points.Count > 1)
                    {
                        g.DrawLines(pen, points.ToArray());
                    }
                }
            }
            g.ResetClip();
        }
    }
}

// The layout readers (018 NewChart) name these namespaces in using directives but use nothing from them.
namespace System.Windows.Forms.DataVisualization.Charting.ChartTypes { internal static class Namespace { } }
namespace System.Windows.Forms.DataVisualization.Charting.Data { internal static class Namespace { } }
namespace System.Windows.Forms.DataVisualization.Charting.Borders3D { internal static class Namespace { } }
namespace System.Windows.Forms.DataVisualization.Charting.Utilities { internal static class Namespace { } }
namespace System.Windows.Forms.DataVisualization.Charting.Formulas { internal static class Namespace { } }
