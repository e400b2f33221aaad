/*
 * Builds closed GraphicsPath outlines of a rectangle with rounded corners: all four corners, only
 * the top two, or only the bottom two. Each method walks the outline clockwise from the top-left.
 * It pairs 90-degree arcs of a circle of the given radius with straight edges, then closes the
 * figure so the path can be filled, stroked or turned into a region.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LuaFrameWork.SMGui.CustomerControls.PA_Controls
{
    internal static class GraphicsTools
    {
        /// <summary>
        /// Each corner arc is drawn inside a diameter-sized square. For a 100x40 rectangle at (0,0)
        /// with radius 8, the squares are 16x16 at (0,0), (84,0), (84,24) and (0,24), and the top
        /// edge runs from (8,0) to (92,0). GDI+ measures angles clockwise from the positive x-axis,
        /// so start 180 with sweep 90 turns the top-left corner from the left side up to the top.
        /// </summary>
        public static GraphicsPath CreateRoundRectangle(Rectangle rectangle, int radius)
        {
            GraphicsPath gp = new GraphicsPath();
            int left = rectangle.Left;
            int top = rectangle.Top;
            int width = rectangle.Width;
            int height = rectangle.Height;
            // Shifting left by one doubles the radius, giving the side of each corner's bounding
            // square.
            int diameter = radius << 1;

            gp.AddArc(left, top, diameter, diameter, 180, 90);
            gp.AddLine(left + radius, top, left + width - radius, top);

            gp.AddArc(left + width - diameter, top, diameter, diameter, 270, 90);
            gp.AddLine(left + width, top + radius, left + width, top + height - radius);

            gp.AddArc(left + width - diameter, top + height - diameter, diameter, diameter, 0, 90);
            gp.AddLine(left + width - radius, top + height, left + radius, top + height);

            gp.AddArc(left, top + height - diameter, diameter, diameter, 90, 90);
            gp.AddLine(left, top + height - radius, left, top + radius);

            // CloseFigure joins the end of the left edge back to the first arc's start, so the
            // outline is one closed shape.
            gp.CloseFigure();
            return gp;
        }
        /// <summary>
        /// Only the top two corners are arcs; the right, bottom and left edges meet at square
        /// corners at (left + width, top + height) and (left, top + height).
        /// </summary>
        public static GraphicsPath CreateTopRoundRectangle(Rectangle rectangle, int radius)
        {
            GraphicsPath gp = new GraphicsPath();
            int left = rectangle.Left;
            int top = rectangle.Top;
            int width = rectangle.Width;
            int height = rectangle.Height;
            int diameter = radius << 1;

            gp.AddArc(left, top, diameter, diameter, 180, 90);
            gp.AddLine(left + radius, top, left + width - radius, top);

            gp.AddArc(left + width - diameter, top, diameter, diameter, 270, 90);
            gp.AddLine(left + width, top + radius, left + width, top + height);
            gp.AddLine(left + width, top + height, left, top + height);
            gp.AddLine(left, top + height, left, top + radius);

            gp.CloseFigure();
            return gp;
        }
        /// <summary>
        /// Starts with a square top edge. The final line stops at (left, top + radius), and
        /// CloseFigure adds the remaining segment up to the start point (left, top).
        /// </summary>
        public static GraphicsPath CreateBottomRoundRectangle(Rectangle rectangle, int radius)
        {
            GraphicsPath gp = new GraphicsPath();
            int left = rectangle.Left;
            int top = rectangle.Top;
            int width = rectangle.Width;
            int height = rectangle.Height;
            int diameter = radius << 1;

            gp.AddLine(left, top, left + width, top);
            gp.AddLine(left + width, top, left + width, top + height - radius);

            gp.AddArc(left + width - diameter, top + height - diameter, diameter, diameter, 0, 90);
            gp.AddLine(left + width - radius, top + height, left + radius, top + height);

            gp.AddArc(left, top + height - diameter, diameter, diameter, 90, 90);
            gp.AddLine(left, top + height - radius, left, top + radius);

            gp.CloseFigure();
            return gp;
        }

    }
}
