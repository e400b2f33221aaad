/*
 * Builds closed GraphicsPath outlines for rectangles with rounded corners: all four corners, only
 * the top two, or only the bottom two. Each method walks the outline clockwise, joining quarter
 * arcs with straight edges, and then closes the figure. Each arc's bounding square has a side of
 * twice the radius.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace StrategyStudio.SMGui.CustomerControls.PA_Controls
{
    static class GraphicsTools
    {
        public static GraphicsPath CreateRoundRectangle(Rectangle rectangle, int radius)
        {
            GraphicsPath path = new GraphicsPath();
            int l = rectangle.Left;
            int t = rectangle.Top;
            int w = rectangle.Width;
            int h = rectangle.Height;
            // d is the diameter of the corner circle. For example, radius 5 gives d = 10, so each
            // corner arc sits in a 10x10 square at that corner.
            int d = radius << 1;

            // GDI+ measures angles clockwise from the positive x axis, so the sweep from 180 to
            // 270 degrees traces the top-left corner.
            path.AddArc(l, t, d, d, 180, 90);
            path.AddLine(l + radius, t, l + w - radius, t);
            path.AddArc(l + w - d, t, d, d, 270, 90);
            // The right edge runs between the two right-hand arcs and is inset by the radius at
            // each end.
            path.AddLine(l + w, t + radius, l + w, t + h - radius);
            path.AddArc(l + w - d, t + h - d, d, d, 0, 90);
            path.AddLine(l + w - radius, t + h, l + radius, t + h);
            path.AddArc(l, t + h - d, d, d, 90, 90);
            path.AddLine(l, t + h - radius, l, t + radius);
            path.CloseFigure();
            return path;
        }
        public static GraphicsPath CreateTopRoundRectangle(Rectangle rectangle, int radius)
        {
            GraphicsPath path = new GraphicsPath();
            int l = rectangle.Left;
            int t = rectangle.Top;
            int w = rectangle.Width;
            int h = rectangle.Height;
            int d = radius << 1;

            path.AddArc(l, t, d, d, 180, 90);
            path.AddLine(l + radius, t, l + w - radius, t);
            path.AddArc(l + w - d, t, d, d, 270, 90);
            // With square bottom corners, the right edge runs all the way down to the bottom-right
            // point.
            path.AddLine(l + w, t + radius, l + w, t + h);
            path.AddLine(l + w, t + h, l, t + h);
            path.AddLine(l, t + h, l, t + radius);
            path.CloseFigure();
            return path;
        }
        public static GraphicsPath CreateBottomRoundRectangle(Rectangle rectangle, int radius)
        {
            GraphicsPath path = new GraphicsPath();
            int l = rectangle.Left;
            int t = rectangle.Top;
            int w = rectangle.Width;
            int h = rectangle.Height;
            int d = radius << 1;

            // The path starts with the full-width top edge because the top corners are square
            // here.
            path.AddLine(l, t, l + w, t);
            path.AddLine(l + w, t, l + w, t + h - radius);
            path.AddArc(l + w - d, t + h - d, d, d, 0, 90);
            path.AddLine(l + w - radius, t + h, l + radius, t + h);
            path.AddArc(l, t + h - d, d, d, 90, 90);
            path.AddLine(l, t + h - radius, l, t);
            path.CloseFigure();
            return path;
        }
    }
}
