/*
 * Extends ListView so that horizontal and vertical scroll window messages also raise public
 * HScroll and VScroll events. WndProc catches the two messages and calls the matching protected On
 * method, which invokes the private backing event. The default ListView handling then runs. The
 * event type is fixed for each direction, and the event value is the raw message WParam.
 */
using System.Windows.Forms;

namespace QuaveTro.Dialog
{
    public class ListViewEx : ListView
    {
        private const int WM_HSCROLL = 0x0114;
        private const int WM_VSCROLL = 0x0115;

        public ListViewEx()
        {
            // Double buffering reduces flicker while the list repaints during scrolling.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        private event ScrollEventHandler HScrollEvent;
        public event ScrollEventHandler HScroll
        {
            add { HScrollEvent += value; }
            remove { HScrollEvent -= value; }
        }

        private event ScrollEventHandler VScrollEvent;
        public event ScrollEventHandler VScroll
        {
            add { VScrollEvent += value; }
            remove { VScrollEvent -= value; }
        }

        /// <summary>
        /// Subscribers are notified before base.WndProc runs, so handlers see the list before the
        /// scroll is applied.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_HSCROLL)
            {
                ScrollEventArgs e = new ScrollEventArgs(ScrollEventType.ThumbTrack, (int)m.WParam);
                OnHScroll(this, e);
            }
            else if (m.Msg == WM_VSCROLL)
            {
                ScrollEventArgs e = new ScrollEventArgs(ScrollEventType.EndScroll, (int)m.WParam);
                OnVScroll(this, e);
            }
            base.WndProc(ref m);
        }

        protected virtual void OnHScroll(object sender, ScrollEventArgs e)
        {
            if (HScrollEvent != null)
                HScrollEvent(this, e);
        }

        protected virtual void OnVScroll(object sender, ScrollEventArgs e)
        {
            if (VScrollEvent != null)
                VScrollEvent(this, e);
        }

    }
}
