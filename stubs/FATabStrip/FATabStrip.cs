// Stand-in for the FarsiLibrary FATabStrip tab control, which is not served here. Written from its
// caller, 018's CodeEdit (and ScintillaNETPanel): only the members they use. It keeps tab pages,
// shows the selected one under a plain strip of titles, selects a tab on click and reports it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FarsiLibrary.Win
{
    /// <summary>
    /// Carries nothing in this stub, while the library's arguments name the item and the kind of
    /// change.
    /// </summary>
    public class TabStripItemChangedEventArgs : EventArgs
    {
    }

    public delegate void TabStripItemChangedHandler(TabStripItemChangedEventArgs e);

    /// <summary>A page of the strip; its controls show while it is selected.</summary>
    public class FATabStripItem : Panel
    {
        private string m_Title = "";

        public string Title
        {
            get { return m_Title; }
            set
            {
                m_Title = value ?? "";
                if (Parent != null)
                {
                    Parent.Invalidate();
                }
            }
        }
    }

    public class FATabStripItemCollection : IEnumerable
    {
        private readonly FATabStrip m_Owner;
        private readonly List<FATabStripItem> m_List = new List<FATabStripItem>();

        internal FATabStripItemCollection(FATabStrip owner)
        {
            m_Owner = owner;
        }

        public int Count
        {
            get { return m_List.Count; }
        }

        internal FATabStripItem this[int index]
        {
            get { return m_List[index]; }
        }

        internal int IndexOf(FATabStripItem item)
        {
            return m_List.IndexOf(item);
        }

        /// <summary>Adds a page; the first page added becomes the selected one.</summary>
        public void Add(FATabStripItem item)
        {
            m_List.Add(item);
            m_Owner.AddPage(item);
        }

        internal void Remove(FATabStripItem item)
        {
            m_List.Remove(item);
        }

        public IEnumerator GetEnumerator()
        {
            return m_List.GetEnumerator();
        }
    }

    public class FATabStrip : Control, ISupportInitialize
    {
        private const int StripHeight = 24;
        private readonly FATabStripItemCollection m_Items;
        private FATabStripItem m_Selected;

        public event TabStripItemChangedHandler TabStripItemSelectionChanged;

        public FATabStrip()
        {
            m_Items = new FATabStripItemCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public FATabStripItemCollection Items
        {
            get { return m_Items; }
        }

        public FATabStripItem SelectedItem
        {
            get { return m_Selected; }
            set
            {
                if (m_Selected == value)
                {
                    return;
                }
                m_Selected = value;
                foreach (FATabStripItem item in m_Items)
                {
                    item.Visible = item == value;
                }
                Invalidate();
                if (TabStripItemSelectionChanged != null)
                {
                    TabStripItemSelectionChanged(new TabStripItemChangedEventArgs());
                }
            }
        }

        /// <summary>
        /// Removes the page; when it was selected, its neighbour becomes selected. As in the
        /// library, the last page removed stays SelectedItem, though Items is then empty.
        /// </summary>
        public void RemoveTab(FATabStripItem item)
        {
            int index = m_Items.IndexOf(item);
            if (index < 0)
            {
                return;
            }
            m_Items.Remove(item);
            Controls.Remove(item);
            if (m_Selected == item && m_Items.Count > 0)
            {
                m_Selected = null;
                SelectedItem = m_Items[Math.Min(index, m_Items.Count - 1)];
            }
            Invalidate();
        }

        internal void AddPage(FATabStripItem item)
        {
            item.Bounds = PageBounds;
            item.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            item.Visible = false;
            Controls.Add(item);
            if (m_Selected == null)
            {
                SelectedItem = item;
            }
            Invalidate();
        }

        private Rectangle PageBounds
        {
            get { return new Rectangle(0, StripHeight, Width, Math.Max(0, Height - StripHeight)); }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            foreach (FATabStripItem item in m_Items)
            {
                item.Bounds = PageBounds;
            }
        }

        private Rectangle TitleBounds(Graphics g, int index, ref int x)
        {
            int width = TextRenderer.MeasureText(g, m_Items[index].Title, Font).Width + 16;
            Rectangle rect = new Rectangle(x, 0, width, StripHeight);
            x += width;
            return rect;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            using (Graphics g = CreateGraphics())
            {
                int x = 0;
                for (int i = 0; i < m_Items.Count; i++)
                {
                    if (TitleBounds(g, i, ref x).Contains(e.Location))
                    {
                        SelectedItem = m_Items[i];
                        return;
                    }
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(SystemColors.Control);
            int x = 0;
            for (int i = 0; i < m_Items.Count; i++)
            {
                Rectangle rect = TitleBounds(g, i, ref x);
                if (m_Items[i] == m_Selected)
                {
                    g.FillRectangle(SystemBrushes.Window, rect);
                }
                g.DrawRectangle(SystemPens.ControlDark, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                TextRenderer.DrawText(g, m_Items[i].Title, Font, rect, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
