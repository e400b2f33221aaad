/*
 * Lays out a strip of DTSTab headers along one edge and the DTSTabPage panels in the remaining
 * area, with only the selected page visible. AddTabPages creates each page and its tab together,
 * and they share an Index and a PageIndex. Show and hide calls set DisplayTab on both the tab and
 * its page (reached through tabPages[PageIndex]), and leave selection of a shown tab to
 * DTSTab.SelectTab. ShowTab recomputes every bound from scratch and runs after adds, hides, title
 * changes, ShowBar changes and each Resize. selectedIndex and selectedPageIndex are -1 while no
 * page is selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using StrategyMonitor.SMGui.Common;

namespace StrategyMonitor.SMGui.CustomerControls
{
    /// <summary>
    /// The monitor's tab control: a strip of DTSTab headers along one edge (TabHeadStyle) and a
    /// DTSTabPage per tab filling the rest, the selected page in front. Index is a page's
    /// number in the layout, PageIndex its place in TabPages.
    /// </summary>
    public class DTSTabControl : Panel
    {
        /// <summary>
        /// Thickness of a horizontal strip, and the height of each tab in a vertical strip.
        /// </summary>
        private const int barSize = 24;
        /// <summary>
        /// Width of a vertical strip. For example, HeadStyle.Left on a 300-wide control puts pages
        /// at x=80 with width 220.
        /// </summary>
        private const int verticalTabWidth = 80;

        private readonly string guid;
        private readonly List<DTSTabPage> tabPages = new List<DTSTabPage>();
        private readonly List<DTSTab> tabs = new List<DTSTab>();
        private int selectedIndex = -1;
        private int selectedPageIndex = -1;
        private HeadStyle tabHeadStyle = HeadStyle.Bottom;
        private Color bgColor = SystemColors.Control;
        private Color fgColor = SystemColors.ControlText;
        private Color selectedBgColor = SystemColors.Window;
        private Color selectedFgColor = SystemColors.ControlText;
        private Color tabBgColor = SystemColors.Control;
        private Color tabLineColor = SystemColors.ControlDark;
        private Font titleFont = Control.DefaultFont;
        private bool showBar = true;

        public DTSTabControl(string guid)
        {
            this.guid = guid;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            // Re-runs the layout so pages and tabs follow the control's new size.
            this.Resize += delegate { ShowTab(); };
        }

        public List<DTSTabPage> TabPages
        {
            get { return tabPages; }
        }

        public List<DTSTab> Tabs
        {
            get { return tabs; }
        }

        /// <summary>
        /// The layout indexes of the pages whose tabs are hidden.
        /// </summary>
        public List<int> HideTabPageList
        {
            // Built anew on each read, so editing the returned list does not change any tab.
            get { return tabs.FindAll(t => !t.DisplayTab).ConvertAll(t => t.Index); }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            // Only stores the value; nothing is re-laid out or recoloured here.
            set { selectedIndex = value; }
        }

        public int SelectedPageIndex
        {
            get { return selectedPageIndex; }
            set { selectedPageIndex = value; }
        }

        public HeadStyle TabHeadStyle
        {
            get { return tabHeadStyle; }
            set { tabHeadStyle = value; }
        }

        public Color BgColor
        {
            get { return bgColor; }
            // Read only in AddTabPages, so a new value affects tabs added later, not existing
            // ones.
            set { bgColor = value; }
        }

        public Color FgColor
        {
            get { return fgColor; }
            set { fgColor = value; }
        }

        public Color SelectedBgColor
        {
            get { return selectedBgColor; }
            set { selectedBgColor = value; }
        }

        public Color SelectedFgColor
        {
            get { return selectedFgColor; }
            set { selectedFgColor = value; }
        }

        /// <summary>
        /// The colour of the strip behind the tabs.
        /// </summary>
        public Color TabBgColor
        {
            get { return tabBgColor; }
            // Setting BackColor too makes the part of the strip not covered by tabs show this
            // colour.
            set { tabBgColor = value; this.BackColor = value; }
        }

        public Color TabLineColor
        {
            get { return tabLineColor; }
            set
            {
                tabLineColor = value;
                // Pushes the colour to existing pages; pages added later pick it up in
                // AddTabPages.
                foreach (DTSTabPage page in tabPages)
                {
                    page.TabLineColor = value;
                }
            }
        }

        public Font TitleFont
        {
            get { return titleFont; }
            // Used only when a tab is created, so existing tabs keep their font.
            set { titleFont = value; }
        }

        /// <summary>
        /// Whether the strip of tabs is shown.
        /// </summary>
        public bool ShowBar
        {
            get { return showBar; }
            // Unlike the colour setters, this re-lays out at once, giving the bar's space to the
            // pages or taking it back.
            set { showBar = value; ShowTab(); }
        }

        /// <summary>
        /// The control event shown on the strip, and where.
        /// </summary>
        public string ControlEventName { get; set; }
        public Position ControlEventPosition { get; set; }

        /// <summary>
        /// Adds a page and its tab; the first page added is selected.
        /// </summary>
        public void AddTabPages(int index, string name, string title, string vkKey, int topMost, string onclick)
        {
            DTSTabPage page = new DTSTabPage();
            page.Name = name;
            page.Index = index;
            // The count before adding equals the page's position in tabPages, which is what
            // tabPages[tab.PageIndex] relies on. Index comes from the caller and may differ from
            // this position.
            page.PageIndex = tabPages.Count;
            page.TabLineColor = tabLineColor;
            tabPages.Add(page);
            this.Controls.Add(page);

            DTSTab tab = new DTSTab(guid);
            tab.Name = name;
            tab.Text = title;
            tab.Font = titleFont;
            tab.Index = index;
            tab.PageIndex = page.PageIndex;
            tab.VkKey = vkKey;
            tab.TopMost = topMost;
            tab.OnClick = onclick;
            tab.TabHeadStyle = tabHeadStyle;
            tab.TabBgColor = bgColor;
            tab.TabFgColor = fgColor;
            tabs.Add(tab);
            this.Controls.Add(tab);

            // True for the first page, and also after HideTabPages has hidden every tab, so the
            // next added page becomes selected.
            if (selectedPageIndex < 0)
            {
                selectedIndex = index;
                selectedPageIndex = page.PageIndex;
                tab.TabBgColor = selectedBgColor;
                tab.TabFgColor = selectedFgColor;
            }
            ShowTab();
        }

        /// <summary>
        /// Shows and selects the page with this layout index.
        /// </summary>
        public void ShowTabPages(int index)
        {
            // Find returns the first tab with this Index, so a duplicate Index reaches only the
            // earliest one. An unknown index does nothing.
            DTSTab tab = tabs.Find(t => t.Index == index);
            if (tab != null)
            {
                tab.DisplayTab = true;
                tabPages[tab.PageIndex].DisplayTab = true;
                tab.SelectTab();
            }
        }

        /// <summary>
        /// Shows and selects the page of this name.
        /// </summary>
        public void ShowTabPages(string name)
        {
            DTSTab tab = tabs.Find(t => t.Name == name);
            if (tab != null)
            {
                ShowTabPages(tab.Index);
            }
        }

        /// <summary>
        /// Hides the tab of the page with this layout index; the first shown page is selected
        /// when it was the selected one.
        /// </summary>
        public void HideTabPages(int index)
        {
            DTSTab tab = tabs.Find(t => t.Index == index);
            if (tab == null)
            {
                return;
            }
            tab.DisplayTab = false;
            tabPages[tab.PageIndex].DisplayTab = false;
            // Hiding an unselected tab keeps the current selection.
            if (tab.PageIndex == selectedPageIndex)
            {
                // The first tab in add order that is still shown. The tab just hidden is already
                // false, so it cannot be picked.
                DTSTab next = tabs.Find(t => t.DisplayTab);
                if (next != null)
                {
                    next.SelectTab();
                    // Returns without calling ShowTab here, leaving the relayout to the selection
                    // made by SelectTab.
                    return;
                }
                // No page has PageIndex -1, so the following ShowTab leaves every page invisible.
                selectedPageIndex = -1;
                selectedIndex = -1;
            }
            ShowTab();
        }

        public void SetTitle(int index, string title)
        {
            DTSTab tab = tabs.Find(t => t.Index == index);
            if (tab != null)
            {
                tab.Text = title;
                ShowTab();
            }
        }

        /// <summary>
        /// Lays the shown tabs along the head edge and the pages in the rest; only the selected
        /// page is visible.
        /// </summary>
        public void ShowTab()
        {
            bool vertical = tabHeadStyle == HeadStyle.Left || tabHeadStyle == HeadStyle.Right;
            // Example: Top with the bar shown gives 24, Left gives 80, and any style with ShowBar
            // false gives 0.
            int bar = showBar ? (vertical ? verticalTabWidth : barSize) : 0;
            Rectangle pageRect = this.ClientRectangle;
            switch (tabHeadStyle)
            {
                case HeadStyle.Top:
                    // Math.Max keeps the size non-negative. For example, Height 10 with a 24 bar
                    // gives a page height of 0, not -14.
                    pageRect = new Rectangle(0, bar, Width, Math.Max(0, Height - bar));
                    break;
                case HeadStyle.Bottom:
                    pageRect = new Rectangle(0, 0, Width, Math.Max(0, Height - bar));
                    break;
                case HeadStyle.Left:
                    pageRect = new Rectangle(bar, 0, Math.Max(0, Width - bar), Height);
                    break;
                case HeadStyle.Right:
                    pageRect = new Rectangle(0, 0, Math.Max(0, Width - bar), Height);
                    break;
            }
            int offset = 0;
            foreach (DTSTab tab in tabs)
            {
                // Hidden tabs are skipped before offset grows, so shown tabs close up with no
                // gaps.
                tab.Visible = showBar && tab.DisplayTab;
                if (!tab.Visible)
                {
                    continue;
                }
                if (vertical)
                {
                    // Vertical tabs get a fixed 80×24 size and stack downward. Horizontal tabs
                    // keep their own Width and sit side by side.
                    tab.Size = new Size(verticalTabWidth, barSize);
                    // For Right, pageRect.Right equals Width minus 80, which is the start of the
                    // strip.
                    tab.Location = new Point(tabHeadStyle == HeadStyle.Left ? 0 : pageRect.Right, offset);
                    offset += tab.Height;
                }
                else
                {
                    // For Bottom, pageRect.Bottom equals Height minus 24, which places tabs just
                    // below the page.
                    tab.Location = new Point(offset, tabHeadStyle == HeadStyle.Top ? 0 : pageRect.Bottom);
                    offset += tab.Width;
                }
                // Keeps tabs above the pages in z-order where they overlap.
                tab.BringToFront();
            }
            foreach (DTSTabPage page in tabPages)
            {
                // Every page gets the same bounds, and visibility alone decides which one shows.
                page.Bounds = pageRect;
                page.Visible = page.PageIndex == selectedPageIndex;
                if (page.Visible)
                {
                    page.BringToFront();
                }
            }
            // Passing true also invalidates child controls, so the tabs and pages repaint as well.
            this.Invalidate(true);
        }
    }
}
