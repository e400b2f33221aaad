// Stand-in for Crownwood.DotNetMagic: the tab control and its pages, written from this project's
// callers on the Windows Forms TabControl. A page hosts one control filling it; a middle click on
// a tab raises ClosePressed for the selected page.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Controls
{
    public enum VisualAppearance { MultiDocument }

    public enum OfficeStyle { NoControl, Office2007 }

    public delegate void SelectTabHandler(TabControl sender, TabPage oldPage, TabPage newPage);

    public delegate void DoubleClickTabHandler(TabControl sender, TabPage page);

    public class TabPage : System.Windows.Forms.TabPage
    {
        private System.Windows.Forms.Control control;

        public TabPage() { }

        public TabPage(string title) : this(title, null) { }

        public TabPage(string title, System.Windows.Forms.Control control)
        {
            Text = title;
            Control = control;
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>The control shown in the page, filling it.</summary>
        public System.Windows.Forms.Control Control
        {
            get { return control; }
            set
            {
                if (control != null && control.Parent == this) Controls.Remove(control);
                control = value;
                if (control == null) return;
                control.Dock = System.Windows.Forms.DockStyle.Fill;
                Controls.Add(control);
            }
        }

        /// <summary>Whether this is its tab control's selected page; setting true selects it.</summary>
        public bool Selected
        {
            get
            {
                var tabs = Parent as System.Windows.Forms.TabControl;
                return tabs != null && tabs.SelectedTab == this;
            }
            set
            {
                var tabs = Parent as System.Windows.Forms.TabControl;
                if (value && tabs != null) tabs.SelectedTab = this;
            }
        }

        /// <summary>
        /// The image is only stored here, because a Windows Forms tab shows pictures only through
        /// the control's image list. So this stub draws no image on the tab, unlike the library's
        /// tab page, which shows it.
        /// </summary>
        public Image Image { get; set; }
        public bool ShowCloseInPage { get; set; }
        public bool AutoResize { get; set; }

        public string ToolTip
        {
            get { return ToolTipText; }
            set { ToolTipText = value; }
        }
    }

    /// <summary>The pages of a TabControl, in tab order.</summary>
    public class TabPageCollection : IEnumerable<TabPage>
    {
        private readonly TabControl owner;
        internal TabPageCollection(TabControl tabControl) { owner = tabControl; }

        private System.Windows.Forms.TabControl.TabPageCollection Pages { get { return ((System.Windows.Forms.TabControl)owner).TabPages; } }

        public int Count { get { return Pages.Count; } }
        public TabPage this[int index] { get { return (TabPage)Pages[index]; } }

        /// <summary>The first page with this title, or null.</summary>
        public TabPage this[string title]
        {
            get
            {
                foreach (TabPage page in this) if (page.Title == title) return page;
                return null;
            }
        }
        public TabPage Add(TabPage page) { Pages.Add(page); return page; }
        internal void Insert(int index, TabPage page) { Pages.Insert(index, page); }
        public void Remove(TabPage page) { Pages.Remove(page); }
        public bool Contains(TabPage page) { return Pages.Contains(page); }
        internal int IndexOf(TabPage page) { return Pages.IndexOf(page); }

        public IEnumerator<TabPage> GetEnumerator()
        {
            foreach (TabPage page in Pages) yield return page;
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class TabControl : System.Windows.Forms.TabControl
    {
        private TabPage lastSelected;

        public TabControl()
        {
            TabPages = new Controls.TabPageCollection(this);
        }

        /// <summary>(Named in full: the base class has a nested type of the same name.)</summary>
        public new Controls.TabPageCollection TabPages { get; private set; }

        public new TabPage SelectedTab
        {
            get { return base.SelectedTab as TabPage; }
            set { base.SelectedTab = value; }
        }

        /// <summary>
        /// Appearance, Style, OfficeStyle, the border, arrow and drop-select flags and the colours
        /// that follow are only stored, and nothing in this stub reads them. The tabs therefore
        /// keep the plain Windows Forms look, unlike the library, which draws its tabs by these
        /// settings.
        /// </summary>
        public new VisualAppearance Appearance { get; set; }
        public VisualStyle Style { get; set; }
        public OfficeStyle OfficeStyle { get; set; }
        public bool OfficeDockSides { get; set; }
        public System.Windows.Forms.BorderStyle BorderStyle { get; set; }
        public bool ShowDropSelect { get; set; }
        public bool ShowArrows { get; set; }
        public bool IsShowBottomLine { get; set; }
        public bool AutoScroll { get; set; }
        public Color ButtonActiveColor { get; set; }
        public Color ButtonInactiveColor { get; set; }
        public Color TextColor { get; set; }

        public bool TextTips
        {
            get { return ShowToolTips; }
            set { ShowToolTips = value; }
        }

        /// <summary>Tabs along the top (true) or the bottom.</summary>
        public bool PositionTop
        {
            get { return Alignment == System.Windows.Forms.TabAlignment.Top; }
            set { Alignment = value ? System.Windows.Forms.TabAlignment.Top : System.Windows.Forms.TabAlignment.Bottom; }
        }

        /// <summary>The strip that holds the tabs.</summary>
        public Rectangle TabsAreaRect
        {
            get
            {
                Rectangle pages = DisplayRectangle;
                return PositionTop ? new Rectangle(0, 0, Width, pages.Top) : new Rectangle(0, pages.Bottom, Width, Height - pages.Bottom);
            }
        }

        public event SelectTabHandler SelectionChanged;
        public event EventHandler ClosePressed;
        public event DoubleClickTabHandler DoubleClickTab;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            TabPage old = lastSelected;
            lastSelected = SelectedTab;
            if (SelectionChanged != null && old != lastSelected) SelectionChanged(this, old, lastSelected);
        }

        protected override void OnControlAdded(System.Windows.Forms.ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (lastSelected == null) lastSelected = SelectedTab;
        }

        protected override void OnControlRemoved(System.Windows.Forms.ControlEventArgs e)
        {
            if (e.Control == lastSelected) lastSelected = null;
            base.OnControlRemoved(e);
        }

        /// <summary>Mono's tab control reads its selected page on being entered, which fails when its last page,
        /// holding the focus, is being removed (the focus moves on before the selection is cleared).</summary>
        protected override void OnEnter(EventArgs e)
        {
            if (TabCount > 0) base.OnEnter(e);
        }

        private TabPage PageAt(Point point)
        {
            for (int i = 0; i < TabCount; i++)
                if (GetTabRect(i).Contains(point)) return TabPages[i];
            return null;
        }

        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseUp(e);
            TabPage page = PageAt(e.Location);
            if (e.Button == System.Windows.Forms.MouseButtons.Middle && page != null && ClosePressed != null)
            {
                SelectedTab = page;
                ClosePressed(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            TabPage page = PageAt(e.Location);
            if (page != null && DoubleClickTab != null) DoubleClickTab(this, page);
        }
    }
}
