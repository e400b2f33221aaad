/*
 * Collects the table's visible columns in display order and its visible data rows once. It then
 * prints them through a PrintDocument whose PrintPage handler calls PrintPage once per page,
 * carrying the index of the next unprinted row between calls. BeginPrint resets that index, so
 * each print run starts at the first row. PrintDialogHelper sizes the preview dialog and handles
 * its closing. DrawRow draws one line of bordered cells, for the headers or for a row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using StrategyMonitor.SMGui.CustomerControls;

namespace LuaFrameWork.SMGui.CustomerControls.PrintDGV
{
    /// <summary>
    /// Prints a table panel's visible rows and columns under a title, page after page, through
    /// the print preview dialog (which offers the printer).
    /// </summary>
    public class PrintDGV
    {
        public static void Print_DataGridView(CDGVLayPanel panel, string title)
        {
            DataGridView grid = panel.Cdgv;
            // A panel without a grid gets no preview at all.
            if (grid == null)
            {
                return;
            }
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in grid.Columns)
            {
                if (column.Visible)
                {
                    columns.Add(column);
                }
            }
            // Sorting by DisplayIndex prints columns in their on-screen order rather than in the
            // order of the Columns collection.
            columns.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in grid.Rows)
            {
                // IsNewRow drops the blank row a grid shows for adding entries.
                if (row.Visible && !row.IsNewRow)
                {
                    rows.Add(row);
                }
            }

            PrintDocument document = new PrintDocument();
            document.DocumentName = title;
            int nextRow = 0;
            // The preview renders the document, and printing from it runs the document again.
            // Without this reset the second run would start at rows.Count and print only a header
            // page.
            document.BeginPrint += delegate { nextRow = 0; };
            document.PrintPage += delegate(object sender, PrintPageEventArgs e)
            {
                nextRow = PrintPage(e, grid.Font, title, columns, rows, nextRow);
                // With zero rows, the single page holds only the title and header.
                e.HasMorePages = nextRow < rows.Count;
            };

            PrintDialogHelper helper = new PrintDialogHelper();
            using (PrintPreviewDialog preview = new PrintPreviewDialog())
            {
                preview.Document = document;
                helper.SetPrintPreviewDialogBounds(preview);
                preview.FormClosed += new FormClosedEventHandler(helper.PrintPreviewClosedEvent);
                preview.ShowDialog();
            }
        }

        /// <summary>
        /// Draws the title (on the first page), the column headers and as many rows as fit, with
        /// the column widths scaled to the page width; returns the index of the next row.
        /// </summary>
        private static int PrintPage(PrintPageEventArgs e, Font font, string title, List<DataGridViewColumn> columns, List<DataGridViewRow> rows, int firstRow)
        {
            Graphics g = e.Graphics;
            Rectangle bounds = e.MarginBounds;
            float y = bounds.Top;
            // Only the page that starts at row 0, the first one, gets the title.
            if (firstRow == 0 && !string.IsNullOrEmpty(title))
            {
                using (Font titleFont = new Font(font.FontFamily, font.Size + 4, FontStyle.Bold))
                {
                    g.DrawString(title, titleFont, Brushes.Black, bounds.Left, y);
                    y += titleFont.GetHeight(g) + 10;
                }
            }
            int totalWidth = 0;
            foreach (DataGridViewColumn column in columns)
            {
                totalWidth += column.Width;
            }
            // Columns totalling 1000 on a 650-wide margin give a scale of 0.65, so a 200-wide
            // column prints 130 wide. Narrower tables keep their widths and are never stretched.
            float scale = totalWidth > bounds.Width ? (float)bounds.Width / totalWidth : 1f;
            float rowHeight = font.GetHeight(g) + 6;

            using (Font headerFont = new Font(font, FontStyle.Bold))
            {
                DrawRow(g, headerFont, columns, scale, bounds.Left, y, rowHeight, delegate(DataGridViewColumn c) { return c.HeaderText; });
            }
            y += rowHeight;
            int index = firstRow;
            // A row is drawn only if its full height fits above the bottom margin. Otherwise it is
            // left for the next page.
            while (index < rows.Count && y + rowHeight <= bounds.Bottom)
            {
                DataGridViewRow row = rows[index];
                // Cells are looked up by c.Index, the grid position, because the columns list is
                // sorted by display order.
                DrawRow(g, font, columns, scale, bounds.Left, y, rowHeight, delegate(DataGridViewColumn c) { return Convert.ToString(row.Cells[c.Index].FormattedValue); });
                y += rowHeight;
                index++;
            }
            return index;
        }

        private static void DrawRow(Graphics g, Font font, List<DataGridViewColumn> columns, float scale, float x, float y, float height, Func<DataGridViewColumn, string> text)
        {
            StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
            format.Trimming = StringTrimming.EllipsisCharacter;
            format.LineAlignment = StringAlignment.Center;
            foreach (DataGridViewColumn column in columns)
            {
                RectangleF cell = new RectangleF(x, y, column.Width * scale, height);
                g.DrawRectangle(Pens.Gray, cell.X, cell.Y, cell.Width, cell.Height);
                // Text sits 2 units in from each cell edge, stays on one line and is centred
                // vertically. Text too wide for the cell ends in an ellipsis.
                g.DrawString(text(column), font, Brushes.Black, new RectangleF(cell.X + 2, cell.Y, cell.Width - 4, cell.Height), format);
                x += cell.Width;
            }
        }
    }
}
