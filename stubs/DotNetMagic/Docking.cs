// Stand-in for Crownwood.DotNetMagic: the docking manager, written from this project's callers
// on plain Windows Forms controls. A content (a control with a title) is shown as a tab page of a
// WindowContent; window contents sit in a Zone panel docked to a side of the host control, with a
// splitter, or in a floating tool window. Hiding a content removes its page and showing it puts
// the page back where it was. Auto-hide is only remembered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using TabControl = Crownwood.DotNetMagic.Controls.TabControl;
using TabPage = Crownwood.DotNetMagic.Controls.TabPage;

namespace Crownwood.DotNetMagic.Docking
{
    public enum State { Floating, DockBottom, DockLeft, DockRight }

    public class Content
    {
        private readonly DockingManager manager;

        internal Content(DockingManager manager, Control control, string title)
        {
            this.manager = manager;
            Page = new TabPage(title, control);
        }

        internal TabPage Page { get; private set; }
        internal WindowContent WindowContent { get; set; }
        internal bool AutoHidden { get; set; }

        public Control Control
        {
            get { return Page.Control; }
            set { Page.Control = value; }
        }

        public string Title
        {
            get { return Page.Title; }
            set { Page.Title = value; }
        }

        public string FullTitle
        {
            get { return Page.ToolTip; }
            set { Page.ToolTip = value; }
        }

        public string UniqueName { get; set; }
        public object Tag { get; set; }
        public Size DisplaySize { get; set; } = new Size(150, 150);
        public Size AutoHideSize { get; set; } = new Size(150, 150);
        public Size FloatingSize { get; set; } = new Size(150, 150);
        public Point DisplayLocation { get; set; }
        public bool CloseButton { get; set; } = true;
        public bool HideButton { get; set; } = true;

        /// <summary>Whether the content's page is shown in its window content.</summary>
        public bool Visible { get { return WindowContent != null && WindowContent.TabControl.TabPages.Contains(Page); } }

        /// <summary>Shows the content and makes its page the selected one.</summary>
        public void BringToFront()
        {
            manager.ShowContent(this);
            Page.Selected = true;
        }
    }

    public class ContentCollection : IEnumerable<Content>
    {
        private readonly DockingManager manager;
        private readonly List<Content> contents = new List<Content>();

        internal ContentCollection(DockingManager manager) { this.manager = manager; }

        public int Count { get { return contents.Count; } }
        public Content this[int index] { get { return contents[index]; } }

        public Content Add(Control control, string title)
        {
            var content = new Content(manager, control, title);
            contents.Add(content);
            return content;
        }

        public bool Contains(Content content) { return contents.Contains(content); }

        /// <summary>Takes the content out of the manager and off the screen.</summary>
        public void Remove(Content content)
        {
            if (!contents.Remove(content)) return;
            manager.Detach(content);
        }

        public IEnumerator<Content> GetEnumerator() { return contents.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A panel at one side of the host (or in a floating window) holding window contents,
    /// which share its length evenly.</summary>
    public class Zone : Panel
    {
        internal Splitter Splitter { get; set; }
        internal Form FloatingForm { get; set; }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            var shown = new List<Control>();
            foreach (WindowContent child in Controls) if (child.HasPages) shown.Add(child);
            bool across = Dock == DockStyle.Top || Dock == DockStyle.Bottom;
            Rectangle area = DisplayRectangle;
            for (int i = 0; i < shown.Count; i++)
            {
                if (across)
                    shown[i].SetBounds(area.Left + area.Width * i / shown.Count, area.Top, area.Width / shown.Count, area.Height);
                else
                    shown[i].SetBounds(area.Left, area.Top + area.Height * i / shown.Count, area.Width, area.Height / shown.Count);
            }
        }

        /// <summary>Lays the window contents out again (after a size change).</summary>
        public void RelayoutContents()
        {
            PerformLayout();
            if (Parent != null) Parent.PerformLayout();
        }

        /// <summary>Shown while any of its window contents shows a page.</summary>
        internal void UpdateVisible()
        {
            bool any = false;
            foreach (WindowContent child in Controls) any |= child.HasPages;
            Visible = any;
            if (Splitter != null) Splitter.Visible = any;
            if (FloatingForm != null) FloatingForm.Visible = any;
            PerformLayout();
        }
    }

    /// <summary>The tab control of docked contents in a zone.</summary>
    public class WindowContent : Panel
    {
        internal WindowContent(TabControl tabControl)
        {
            TabControl = tabControl;
            tabControl.Dock = DockStyle.Fill;
            Controls.Add(tabControl);
        }

        internal TabControl TabControl { get; private set; }
        public Zone ParentZone { get { return Parent as Zone; } }

        /// <summary>Share of the zone, in percent; the zone divides its length evenly.</summary>
        public decimal ZoneArea { get; set; } = 100m;

        internal bool HasPages { get { return TabControl.TabCount > 0; } }

        internal void UpdateVisible()
        {
            Visible = HasPages;
            if (ParentZone != null) ParentZone.UpdateVisible();
        }
    }

    public class DockingManager
    {
        private readonly Control host;

        public delegate void ContentHandler(Content c, EventArgs cea);
        public delegate void ContentHidingHandler(Content c, CancelEventArgs cea);
        public delegate void TabControlCreatedHandler(TabControl tabControl);
        public delegate void ContextMenuHandler(ContentCollection cc, ContextMenuStrip cms, CancelEventArgs cea);

        public DockingManager(Control host, VisualStyle style)
        {
            this.host = host;
            Contents = new ContentCollection(this);
        }

        public ContentCollection Contents { get; private set; }
        public int ResizeBarVector { get; set; } = 4;

        public event ContentHandler ContentHidden;
        public event ContentHidingHandler ContentHiding;
        public event TabControlCreatedHandler TabControlCreated;
        /// <summary>The stand-in has no context menu of its own, so this is not raised.</summary>
        public event ContextMenuHandler ContextMenu;

        private WindowContent NewWindowContent(Zone zone, int index)
        {
            var tabs = new TabControl();
            if (TabControlCreated != null) TabControlCreated(tabs);
            var window = new WindowContent(tabs);
            zone.Controls.Add(window);
            zone.Controls.SetChildIndex(window, Math.Min(index, zone.Controls.Count - 1));
            return window;
        }

        /// <summary>Puts the content in a new window content, docked at a side or floating.</summary>
        public WindowContent AddContentWithState(Content content, State state)
        {
            var zone = new Zone();
            if (state == State.Floating)
            {
                var form = new Form
                {
                    FormBorderStyle = FormBorderStyle.SizableToolWindow,
                    ShowInTaskbar = false,
                    StartPosition = FormStartPosition.Manual,
                    Location = content.DisplayLocation,
                    ClientSize = content.FloatingSize,
                    Text = content.Title,
                    Owner = host.FindForm(),
                };
                form.FormClosing += delegate (object sender, FormClosingEventArgs e)
                {
                    if (e.CloseReason != CloseReason.UserClosing) return;
                    e.Cancel = true;
                    foreach (Content c in new List<Content>(Contents))
                        if (c.WindowContent != null && c.WindowContent.ParentZone == zone) HideContent(c);
                };
                zone.Dock = DockStyle.Fill;
                zone.FloatingForm = form;
                form.Controls.Add(zone);
            }
            else
            {
                zone.Dock = state == State.DockLeft ? DockStyle.Left : state == State.DockRight ? DockStyle.Right : DockStyle.Bottom;
                if (zone.Dock == DockStyle.Left || zone.Dock == DockStyle.Right) zone.Width = content.DisplaySize.Width;
                else zone.Height = content.DisplaySize.Height;
                zone.Splitter = new Splitter { Dock = zone.Dock, Size = new Size(ResizeBarVector, ResizeBarVector) };
                host.Controls.Add(zone.Splitter);
                host.Controls.Add(zone);
                zone.Splitter.SendToBack();
                zone.SendToBack();
            }
            return AddContentToWindowContent(content, NewWindowContent(zone, 0));
        }

        /// <summary>Adds the content as a page of the window content and shows it.</summary>
        public WindowContent AddContentToWindowContent(Content content, WindowContent windowContent)
        {
            Detach(content);
            content.WindowContent = windowContent;
            ShowContent(content);
            return windowContent;
        }

        /// <summary>Puts the content in a new window content at the index within the zone.</summary>
        public WindowContent AddContentToZone(Content content, Zone zone, int index)
        {
            return AddContentToWindowContent(content, NewWindowContent(zone, index));
        }

        public void ShowContent(Content content)
        {
            if (content.WindowContent == null)
            {
                AddContentWithState(content, State.DockLeft);
                return;
            }
            TabPageCollection pages = content.WindowContent.TabControl.TabPages;
            if (!pages.Contains(content.Page))
            {
                int index = 0;
                foreach (Content other in Contents)
                {
                    if (other == content) break;
                    if (other.WindowContent == content.WindowContent && pages.Contains(other.Page)) index = pages.IndexOf(other.Page) + 1;
                }
                pages.Insert(Math.Min(index, pages.Count), content.Page);
                content.WindowContent.UpdateVisible();
            }
            content.Page.Selected = true;
        }

        public void ShowAllContents()
        {
            foreach (Content content in new List<Content>(Contents)) ShowContent(content);
        }

        public void HideContent(Content content)
        {
            if (!content.Visible) return;
            if (ContentHiding != null)
            {
                var cancel = new CancelEventArgs();
                ContentHiding(content, cancel);
                if (cancel.Cancel) return;
            }
            content.WindowContent.TabControl.TabPages.Remove(content.Page);
            content.WindowContent.UpdateVisible();
            if (ContentHidden != null) ContentHidden(content, EventArgs.Empty);
        }

        public void ToggleContentAutoHide(Content content) { content.AutoHidden = !content.AutoHidden; }

        internal void Detach(Content content)
        {
            if (content.WindowContent == null) return;
            content.WindowContent.TabControl.TabPages.Remove(content.Page);
            content.WindowContent.UpdateVisible();
            content.WindowContent = null;
        }
    }
}
