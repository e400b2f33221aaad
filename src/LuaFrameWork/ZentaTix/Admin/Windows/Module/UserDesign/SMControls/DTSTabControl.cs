using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UserDesign.SMGui.Common;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    /// <summary>
    /// The design view's tab control for a sub's TabControl: a strip of DTSTab heads (top or bottom)
    /// and one DTSTabPage per CustomTabPage; the selected page is brought to the front.
    /// </summary>
    [ToolboxItem(false)]
    public class DTSTabControl : Panel
    {
        private readonly Panel bar = new Panel();
        private readonly List<DTSTab> tabs = new List<DTSTab>();
        private readonly List<DTSTabPage> tabPages = new List<DTSTabPage>();
        private HeadStyle tabHeadStyle = HeadStyle.Top;

        public DTSTabControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            bar.Height = 24;
            bar.Dock = DockStyle.Top;
            Controls.Add(bar);
        }

        /// <summary>The sub's TabControl this control shows.</summary>
        public CustomTabControl CustomTabControl { get; set; }

        public List<DTSTab> Tabs
        {
            get { return tabs; }
        }

        public List<DTSTabPage> TabPages
        {
            get { return tabPages; }
        }

        public int SelectedIndex { get; set; }

        public int SelectedPageIndex { get; set; }

        public Color BgColor { get; set; }

        public Color FgColor { get; set; }

        public Color SelectedBgColor { get; set; }

        public Color SelectedFgColor { get; set; }

        public Color TabBgColor { get; set; }

        public Color TabLineColor { get; set; }

        public Font TitleFont { get; set; }

        public HeadStyle TabHeadStyle
        {
            get { return tabHeadStyle; }
            set
            {
                tabHeadStyle = value;
                bar.Dock = value == HeadStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
            }
        }

        /// <summary>Whether the tab heads are shown.</summary>
        public bool ShowBar
        {
            get { return bar.Visible; }
            set { bar.Visible = value; }
        }

        /// <summary>Adds a head and a page for a tab page; its Index is where the page's layers go.</summary>
        public void AddTabPage(CustomTabPage customTabPage)
        {
            int position = tabs.Count;
            if (position == 0)
            {
                SelectedPageIndex = customTabPage.Index;
            }
            DTSTab tab = new DTSTab();
            tab.Text = customTabPage.Title;
            tab.Index = position;
            tab.PageIndex = customTabPage.Index;
            tab.VkKey = customTabPage.VkKey;
            tab.TabHeadStyle = tabHeadStyle;
            tab.Font = TitleFont ?? Font;
            tab.TabBgColor = BgColor;
            tab.TabFgColor = FgColor;
            tabs.Add(tab);
            bar.Controls.Add(tab);

            DTSTabPage page = new DTSTabPage();
            page.Index = customTabPage.Index;
            page.PageIndex = customTabPage.Index;
            page.TabLineColor = TabLineColor;
            page.BackColor = customTabPage.BackColor.IsEmpty ? TabBgColor : customTabPage.BackColor;
            page.Dock = DockStyle.Fill;
            page.ContextMenuStrip = ContextMenuStrip;
            tabPages.Add(page);
            Controls.Add(page);
            bar.BringToFront();
        }

        /// <summary>Lays the heads out left to right and shows the selected page.</summary>
        public void ShowTab()
        {
            int left = 0;
            foreach (DTSTab tab in tabs)
            {
                tab.Location = new Point(left, 0);
                tab.Height = bar.Height;
                left += tab.Width;
                bool selected = tab.PageIndex == SelectedPageIndex;
                tab.TabBgColor = selected ? SelectedBgColor : BgColor;
                tab.TabFgColor = selected ? SelectedFgColor : FgColor;
                tab.Invalidate();
            }
            foreach (DTSTabPage page in tabPages)
            {
                if (page.PageIndex == SelectedPageIndex)
                {
                    page.BringToFront();
                }
            }
            bar.BringToFront();
        }

        /// <summary>Selects the head at the given position (as saved in XmlHandler.SelSMPos).</summary>
        public void ShowTabPages(int index)
        {
            if (index < 0 || index >= tabs.Count)
            {
                return;
            }
            SelectedIndex = index;
            SelectedPageIndex = tabs[index].PageIndex;
            ShowTab();
        }
    }
}
