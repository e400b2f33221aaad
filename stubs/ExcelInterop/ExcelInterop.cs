// Stand-in for Microsoft.Office.Interop.Excel, the automation interop of Excel, which cannot run
// here. Only the members the monitor's table export (018 DTSTools.ExportToExcel) calls: a
// workbook whose first sheet is filled through ranges and cells, then written by SaveCopyAs as a
// real .xls (or .xlsx, by the file's extension) through NPOI. Application starts no program.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlWBATemplate
    {
        xlWBATemplateSheet = -4167
    }

    public enum XlHAlign
    {
        xlHAlignCenter = -4108
    }

    public interface Application
    {
        Workbooks Workbooks { get; }
        void Quit();
    }

    public class ApplicationClass : Application
    {
        private readonly Workbooks workbooks = new Workbooks();

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }

        /// <summary>
        /// Does nothing in this stub, since no Excel program was started; in Excel, Quit closes the
        /// application.
        /// </summary>
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        /// <summary>A new workbook of one empty sheet, whatever the template.</summary>
        public Workbook Add(object template)
        {
            return new Workbook();
        }
    }

    public class Sheets
    {
        private readonly List<Worksheet> sheets = new List<Worksheet>();

        internal Sheets()
        {
            sheets.Add(new Worksheet());
        }

        /// <summary>The sheet at a 1-based index.</summary>
        public object this[object index]
        {
            get { return sheets[Convert.ToInt32(index) - 1]; }
        }

        internal List<Worksheet> List
        {
            get { return sheets; }
        }
    }

    public class Workbook
    {
        private readonly Sheets worksheets = new Sheets();

        public Sheets Worksheets
        {
            get { return worksheets; }
        }

        public bool Saved { get; set; }

        /// <summary>Writes the workbook to the file: .xlsx as Office Open XML, else .xls.</summary>
        public void SaveCopyAs(object filename)
        {
            string path = filename.ToString();
            IWorkbook book = Path.GetExtension(path).Equals(".xlsx", StringComparison.OrdinalIgnoreCase) ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            int number = 1;
            foreach (Worksheet sheet in worksheets.List)
            {
                sheet.WriteTo(book, book.CreateSheet("Sheet" + number++));
            }
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                book.Write(stream);
            }
            // Unlike Excel, where SaveCopyAs leaves the open workbook's Saved flag as it was, this
            // stub sets it to true.
            Saved = true;
        }

        /// <summary>
        /// Does nothing in this stub; in Excel, Close closes the workbook and can save it depending
        /// on saveChanges.
        /// </summary>
        public void Close(object saveChanges, object filename, object routeWorkbook)
        {
        }
    }

    public interface _Worksheet
    {
        Range Cells { get; }
        Range Columns { get; }
        Range get_Range(object cell1, object cell2);
    }

    /// <summary>
    /// A sheet held in memory: the cells' values and formats, by 1-based row and column.
    /// </summary>
    public class Worksheet : _Worksheet
    {
        internal class Cell
        {
            public object Value;
            public bool Text;
            public bool Bold;
            public bool Center;
        }

        internal readonly Dictionary<long, Cell> CellMap = new Dictionary<long, Cell>();
        internal readonly HashSet<int> AutoFitColumns = new HashSet<int>();
        internal bool AutoFitAll;

        internal Cell GetCell(int row, int column)
        {
            long key = ((long)row << 20) | (uint)column;
            Cell cell;
            if (!CellMap.TryGetValue(key, out cell))
            {
                cell = new Cell();
                CellMap[key] = cell;
            }
            return cell;
        }

        public Range Cells
        {
            get { return new Range(this, 1, 1, int.MaxValue, int.MaxValue); }
        }

        public Range Columns
        {
            get { return Cells; }
        }

        /// <summary>The rectangle between two cells (single-cell ranges).</summary>
        public Range get_Range(object cell1, object cell2)
        {
            Range from = (Range)cell1;
            Range to = cell2 == null ? from : (Range)cell2;
            return new Range(this, Math.Min(from.Row, to.Row), Math.Min(from.Column, to.Column), Math.Max(from.Row, to.Row), Math.Max(from.Column, to.Column));
        }

        internal void WriteTo(IWorkbook book, ISheet sheet)
        {
            Dictionary<int, ICellStyle> styles = new Dictionary<int, ICellStyle>();
            Dictionary<int, int> widths = new Dictionary<int, int>();
            foreach (KeyValuePair<long, Cell> item in CellMap)
            {
                int rowIndex = (int)(item.Key >> 20) - 1;
                int columnIndex = (int)(item.Key & 0xFFFFF) - 1;
                Cell cell = item.Value;
                IRow row = sheet.GetRow(rowIndex) ?? sheet.CreateRow(rowIndex);
                ICell target = row.CreateCell(columnIndex);
                string text = SetValue(target, cell.Value);
                int styleKey = (cell.Text ? 1 : 0) | (cell.Bold ? 2 : 0) | (cell.Center ? 4 : 0);
                if (styleKey != 0)
                {
                    target.CellStyle = GetStyle(book, styles, styleKey);
                }
                int width;
                widths.TryGetValue(columnIndex, out width);
                widths[columnIndex] = Math.Max(width, text.Length);
            }
            foreach (KeyValuePair<int, int> column in widths)
            {
                if (AutoFitAll || AutoFitColumns.Contains(column.Key + 1))
                {
                    sheet.SetColumnWidth(column.Key, Math.Min(255, column.Value * 2 + 2) * 256);
                }
            }
        }

        /// <summary>
        /// Numbers stay numbers; other values are text, without the leading apostrophe that
        /// marks text in Excel.
        /// </summary>
        private static string SetValue(ICell target, object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (value is double || value is int || value is long || value is decimal || value is float)
            {
                target.SetCellValue(Convert.ToDouble(value));
                return value.ToString();
            }
            if (value is bool)
            {
                target.SetCellValue((bool)value);
                return value.ToString();
            }
            // A string stays text even when it reads as a number, while Excel converts such a
            // string to a number unless the cell is formatted as text.
            string text = value.ToString();
            if (text.StartsWith("'"))
            {
                text = text.Substring(1);
            }
            target.SetCellValue(text);
            return text;
        }

        private static ICellStyle GetStyle(IWorkbook book, Dictionary<int, ICellStyle> styles, int key)
        {
            ICellStyle style;
            if (!styles.TryGetValue(key, out style))
            {
                style = book.CreateCellStyle();
                if ((key & 1) != 0)
                {
                    style.DataFormat = book.CreateDataFormat().GetFormat("@");
                }
                if ((key & 2) != 0)
                {
                    IFont font = book.CreateFont();
                    font.IsBold = true;
                    style.SetFont(font);
                }
                if ((key & 4) != 0)
                {
                    style.Alignment = HorizontalAlignment.Center;
                }
                styles[key] = style;
            }
            return style;
        }
    }

    /// <summary>
    /// A rectangle of a sheet (1-based, inclusive); the whole sheet when got from Cells.
    /// </summary>
    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int lastRow;
        private readonly int lastColumn;

        internal Range(Worksheet sheet, int row, int column, int lastRow, int lastColumn)
        {
            this.sheet = sheet;
            this.Row = row;
            this.Column = column;
            this.lastRow = lastRow;
            this.lastColumn = lastColumn;
        }

        public int Row { get; private set; }

        public int Column { get; private set; }

        /// <summary>The cell at a row and column counted from the range's corner.</summary>
        public object this[object rowIndex, object columnIndex]
        {
            get { return new Range(sheet, Row + Convert.ToInt32(rowIndex) - 1, Column + Convert.ToInt32(columnIndex) - 1, Row + Convert.ToInt32(rowIndex) - 1, Column + Convert.ToInt32(columnIndex) - 1); }
            set { sheet.GetCell(Row + Convert.ToInt32(rowIndex) - 1, Column + Convert.ToInt32(columnIndex) - 1).Value = value; }
        }

        private IEnumerable<Worksheet.Cell> EachCell()
        {
            for (int r = Row; r <= lastRow; r++)
            {
                for (int c = Column; c <= lastColumn; c++)
                {
                    yield return sheet.GetCell(r, c);
                }
            }
        }

        /// <summary>"@" (text) keeps the values as they are written, leading zeros and all.</summary>
        public object NumberFormatLocal
        {
            set
            {
                // Only "@" is kept, as a text flag; any other format string clears that flag,
                // while Excel applies whatever format it is given.
                bool text = Convert.ToString(value).Trim() == "@";
                foreach (Worksheet.Cell cell in EachCell())
                {
                    cell.Text = text;
                }
            }
        }

        public object HorizontalAlignment
        {
            set
            {
                foreach (Worksheet.Cell cell in EachCell())
                {
                    // Only the XlHAlign value xlHAlignCenter centres; any other value, even -4108
                    // passed as a plain int, clears centring, whereas Excel applies every
                    // alignment it is given.
                    cell.Center = value is XlHAlign && (XlHAlign)value == XlHAlign.xlHAlignCenter;
                }
            }
        }

        public Font Font
        {
            get { return new Font(this); }
        }

        internal void SetBold(bool bold)
        {
            foreach (Worksheet.Cell cell in EachCell())
            {
                cell.Bold = bold;
            }
        }

        /// <summary>A two-dimensional array fills the range from its corner; any other value fills every cell.</summary>
        public object Value2
        {
            set
            {
                object[,] block = value as object[,];
                if (block == null)
                {
                    foreach (Worksheet.Cell cell in EachCell())
                    {
                        cell.Value = value;
                    }
                    return;
                }
                // Cells of the range beyond the array's size keep their values, where Excel would
                // show #N/A; null entries also leave cells as they were.
                int rows = Math.Min(block.GetLength(0), lastRow - Row + 1);
                int columns = Math.Min(block.GetLength(1), lastColumn - Column + 1);
                for (int r = 0; r < rows; r++)
                {
                    for (int c = 0; c < columns; c++)
                    {
                        if (block[r, c] != null)
                        {
                            sheet.GetCell(Row + r, Column + c).Value = block[r, c];
                        }
                    }
                }
            }
        }

        public Range EntireColumn
        {
            get { return new Range(sheet, 1, Column, int.MaxValue, lastColumn); }
        }

        /// <summary>Column widths follow the longest text of each column when saved.</summary>
        public object AutoFit()
        {
            // Excel fits widths at once to the rendered text; here columns are only marked, and on
            // saving each gets twice its longest text's length plus two characters, at most 255.
            if (lastColumn == int.MaxValue)
            {
                sheet.AutoFitAll = true;
            }
            else
            {
                for (int c = Column; c <= lastColumn; c++)
                {
                    sheet.AutoFitColumns.Add(c);
                }
            }
            return true;
        }
    }

    public class Font
    {
        private readonly Range range;

        internal Font(Range range)
        {
            this.range = range;
        }

        public object Bold
        {
            set { range.SetBold(Convert.ToBoolean(value)); }
        }
    }
}
