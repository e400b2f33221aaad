// Stand-in for the GlacialList list control (GlacialComponents.Controls), which is not served here.
// Written from its callers in 006 (TemplateDialog, FastTransactionWinzard): only the members they
// use. It keeps columns, items and sub-items, selects rows with the mouse and draws them plainly.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GlacialComponents.Controls
{
    public enum GLActivatedEmbeddedTypes { None }

    public enum GLControlStyles { SuperFlat }

    public enum GLGridLines { gridBoth }

    public enum GLGridLineStyles { gridNone, gridSolid }

    /// <summary>gridOnExists draws grid lines only under existing rows, gridAlways over the whole list.</summary>
    public enum GLGridTypes { gridOnExists, gridAlways }

    public enum SortTypes { InsertionSort }

    /// <summary>
    /// Only Text, Width, TextAlignment and RowTextAlignment are used in drawing; check boxes,
    /// images and numeric sorting, which the library provides, do not happen here.
    /// </summary>
    public class GLColumn
    {
        public GLActivatedEmbeddedTypes ActivatedEmbeddedType { get; set; }
        public bool CheckBoxes { get; set; }
        public int DecimalDigit { get; set; }
        public int ImageIndex { get; set; }
        public string Name { get; set; }
        public bool NumericSort { get; set; }
        public ContentAlignment RowTextAlignment { get; set; }
        public string Text { get; set; }
        public ContentAlignment TextAlignment { get; set; }
        public int Width { get; set; }
    }

    public class GLSubItem
    {
        private string m_Text = "";

        public string Text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }

        public object Tag { get; set; }
    }

    /// <summary>Sub-items of a row; reading an index past the end adds the missing cells.</summary>
    public class GLSubItemCollection
    {
        private readonly List<GLSubItem> m_List = new List<GLSubItem>();

        public GLSubItem this[int index]
        {
            get
            {
                while (m_List.Count <= index)
                {
                    m_List.Add(new GLSubItem());
                }
                return m_List[index];
            }
        }

        public int Count
        {
            get { return m_List.Count; }
        }
    }

    public class GLItem
    {
        private readonly GLSubItemCollection m_SubItems = new GLSubItemCollection();

        public GLSubItemCollection SubItems
        {
            get { return m_SubItems; }
        }

        /// <summary>The text of the first cell.</summary>
        public string Text
        {
            get { return m_SubItems[0].Text; }
            set { m_SubItems[0].Text = value; }
        }

        public bool Selected { get; set; }

        public object Tag { get; set; }

        /// <summary>The row's text colour; empty means the list's.</summary>
        public Color ForeColor { get; set; }
    }

    public class GLColumnCollection : List<GLColumn>
    {
        private readonly GlacialList m_Owner;

        internal GLColumnCollection(GlacialList owner)
        {
            m_Owner = owner;
        }

        public new void AddRange(IEnumerable<GLColumn> columns)
        {
            base.AddRange(columns);
            m_Owner.Invalidate();
        }
    }

    public class GLItemCollection : IEnumerable
    {
        private readonly GlacialList m_Owner;
        private readonly List<GLItem> m_List = new List<GLItem>();

        internal GLItemCollection(GlacialList owner)
        {
            m_Owner = owner;
        }

        public GLItem this[int index]
        {
            get { return m_List[index]; }
        }

        public int Count
        {
            get { return m_List.Count; }
        }

        public void Add(GLItem item)
        {
            m_List.Add(item);
            m_Owner.Invalidate();
        }

        public void AddRange(GLItem[] items)
        {
            m_List.AddRange(items);
            m_Owner.Invalidate();
        }

        public void Clear()
        {
            m_List.Clear();
            m_Owner.Invalidate();
        }

        public IEnumerator GetEnumerator()
        {
            return m_List.GetEnumerator();
        }
    }

    public class GlacialList : Control
    {
        private readonly GLColumnCollection m_Columns;
        private readonly GLItemCollection m_Items;

        public GlacialList()
        {
            m_Columns = new GLColumnCollection(this);
            m_Items = new GLItemCollection(this);
            HeaderHeight = 22;
            ItemHeight = 20;
            HeaderVisible = true;
            Selectable = true;
            GridColor = Color.Gray;
            SelectionColor = SystemColors.Highlight;
            SelectedTextColor = SystemColors.HighlightText;
            SuperFlatHeaderColor = SystemColors.Control;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public GLColumnCollection Columns
        {
            get { return m_Columns; }
        }

        public GLItemCollection Items
        {
            get { return m_Items; }
        }

        /// <summary>The selected rows, in list order.</summary>
        public ArrayList SelectedItems
        {
            get
            {
                ArrayList selected = new ArrayList();
                foreach (GLItem item in m_Items)
                {
                    if (item.Selected)
                    {
                        selected.Add(item);
                    }
                }
                return selected;
            }
        }

        /// <summary>
        /// Of these settings, painting and clicking read only AllowMultiselect,
        /// AlternateBackground, AlternatingColors, the grid colour, line style and types, header
        /// and item heights, HeaderVisible, Selectable, the selection colours, ShowBorder and
        /// SuperFlatHeaderColor; the rest are stored and ignored, though the library acts on them,
        /// for example by resizing columns, hot tracking, sorting and showing RightButtonMenu.
        /// </summary>
        public bool AllowColumnResize { get; set; }
        public bool AllowMultiselect { get; set; }
        public Color AlternateBackground { get; set; }
        public bool AlternatingColors { get; set; }
        public bool AutoHeight { get; set; }
        public bool BackgroundStretchToFit { get; set; }
        public GLControlStyles ControlStyle { get; set; }
        public bool FullRowSelect { get; set; }
        public Color GridColor { get; set; }
        public GLGridLines GridLines { get; set; }
        public GLGridLineStyles GridLineStyle { get; set; }
        public GLGridTypes GridTypes { get; set; }
        public int HeaderHeight { get; set; }
        public bool HeaderVisible { get; set; }
        public bool HeaderWordWrap { get; set; }
        public bool HotColumnTracking { get; set; }
        public bool HotItemTracking { get; set; }
        public Color HotTrackingColor { get; set; }
        public bool HoverEvents { get; set; }
        public int HoverTime { get; set; }
        public ImageList ImageList { get; set; }
        public int ItemHeight { get; set; }
        public bool ItemWordWrap { get; set; }
        public ContextMenu RightButtonMenu { get; set; }
        public bool Selectable { get; set; }
        public Color SelectedTextColor { get; set; }
        public Color SelectionColor { get; set; }
        public bool ShowBorder { get; set; }
        public bool ShowFocusRect { get; set; }
        public SortTypes SortType { get; set; }
        public Color SuperFlatHeaderColor { get; set; }

        private int RowsTop
        {
            get { return HeaderVisible ? HeaderHeight : 0; }
        }

        /// <summary>A click selects the row under the mouse; with Ctrl and AllowMultiselect it toggles it.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (!Selectable || e.Y < RowsTop || ItemHeight <= 0)
            {
                return;
            }
            int row = (e.Y - RowsTop) / ItemHeight;
            bool toggle = AllowMultiselect && (ModifierKeys & Keys.Control) == Keys.Control;
            for (int i = 0; i < m_Items.Count; i++)
            {
                if (i == row)
                {
                    m_Items[i].Selected = toggle ? !m_Items[i].Selected : true;
                }
                else if (!toggle)
                {
                    m_Items[i].Selected = false;
                }
            }
            Invalidate();
        }

        /// <summary>
        /// Rows are drawn from the top with no scrolling, so rows past the control's height can be
        /// neither seen nor clicked, unlike the library's list, which scrolls.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            int top = RowsTop;
            using (Pen gridPen = new Pen(GridColor))
            {
                if (HeaderVisible)
                {
                    using (Brush headerBrush = new SolidBrush(SuperFlatHeaderColor))
                    {
                        g.FillRectangle(headerBrush, 0, 0, Width, HeaderHeight);
                    }
                    int x = 0;
                    foreach (GLColumn column in m_Columns)
                    {
                        DrawCell(g, column.Text, new Rectangle(x, 0, column.Width, HeaderHeight), column.TextAlignment, ForeColor);
                        g.DrawLine(gridPen, x + column.Width - 1, 0, x + column.Width - 1, HeaderHeight);
                        x += column.Width;
                    }
                }
                for (int i = 0; i < m_Items.Count; i++)
                {
                    GLItem item = m_Items[i];
                    Rectangle rowRect = new Rectangle(0, top + i * ItemHeight, Width, ItemHeight);
                    Color back = item.Selected ? SelectionColor : (AlternatingColors && i % 2 == 1 ? AlternateBackground : BackColor);
                    using (Brush backBrush = new SolidBrush(back))
                    {
                        g.FillRectangle(backBrush, rowRect);
                    }
                    int x = 0;
                    for (int c = 0; c < m_Columns.Count; c++)
                    {
                        DrawCell(g, item.SubItems[c].Text, new Rectangle(x, rowRect.Y, m_Columns[c].Width, ItemHeight), m_Columns[c].RowTextAlignment, item.Selected ? SelectedTextColor : (item.ForeColor.IsEmpty ? ForeColor : item.ForeColor));
                        x += m_Columns[c].Width;
                    }
                }
                if (GridLineStyle != GLGridLineStyles.gridNone)
                {
                    int bottom = GridTypes == GLGridTypes.gridAlways ? Height : top + m_Items.Count * ItemHeight;
                    for (int y = top + ItemHeight; y <= bottom && ItemHeight > 0; y += ItemHeight)
                    {
                        g.DrawLine(gridPen, 0, y - 1, Width, y - 1);
                    }
                    int x = 0;
                    foreach (GLColumn column in m_Columns)
                    {
                        x += column.Width;
                        g.DrawLine(gridPen, x - 1, top, x - 1, bottom);
                    }
                }
                if (ShowBorder)
                {
                    g.DrawRectangle(gridPen, 0, 0, Width - 1, Height - 1);
                }
            }
        }

        private void DrawCell(Graphics g, string text, Rectangle rect, ContentAlignment alignment, Color color)
        {
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
            if (alignment == ContentAlignment.MiddleCenter || alignment == ContentAlignment.TopCenter || alignment == ContentAlignment.BottomCenter)
            {
                flags |= TextFormatFlags.HorizontalCenter;
            }
            else if (alignment == ContentAlignment.MiddleRight || alignment == ContentAlignment.TopRight || alignment == ContentAlignment.BottomRight)
            {
                flags |= TextFormatFlags.Right;
            }
            TextRenderer.DrawText(g, text, Font, rect, color, flags);
        }
    }
}
