/*
 * Designer panel that paints a selection frame and its own Name, and keeps that Name in step with
 * an attached SplitterWnd. The constructor builds one reusable PropertyChanged handler and
 * attaches a new SplitterWnd through the SplitterInfo setter. A "WndID" change renames the panel
 * and repaints it. Setting Selected raises OnSelected and repaints. Sub-panels are kept in a
 * string-keyed dictionary. ObjectXmlNode is forwarded to the SplitterWnd, and Dispose detaches the
 * handler before dropping the references.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Xml;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using UserDesign.SMGui.Common;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    [ToolboxItem(true)]
    public class CustomPanel : Panel
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                ContextMenuStrip = null;
                // Disposing a child removes it from this.Controls, so the loop enumerates a copy
                // and every child is disposed before the Clear below.
                Control[] children = new Control[this.Controls.Count];
                this.Controls.CopyTo(children, 0);
                foreach (Control ctl in children)
                {
                    if (ctl != null && !ctl.IsDisposed)
                    {
                        ctl.Dispose();
                    }
                }
                this.Controls.Clear();
                if (splitterInfo != null)
                {
                    // The same delegate instance stored in the field must be removed here, or the
                    // SplitterWnd's event would keep a reference to this panel.
                    splitterInfo.PropertyChanged -= splitterInfoPropertyChangedHandler;
                    splitterInfo = null;
                }
                if (subPanels != null)
                {
                    subPanels.Clear();
                    subPanels = null;
                }
                if (integrateControl != null)
                {
                    integrateControl = null;
                }
                ContextMenuStrip = null;
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
        private Dictionary<string, CustomPanel> subPanels;
        private IContainer components = null;
        private PropertyChangedEventHandler splitterInfoPropertyChangedHandler;
        public CustomPanel()
        {
            InitializeComponent();
            // The handler is stored in a field so that the exact instance that is subscribed can
            // later be unsubscribed. It must exist before SplitterInfo is assigned on the next
            // line, because the setter subscribes whatever this field holds.
            splitterInfoPropertyChangedHandler = new PropertyChangedEventHandler(splitterInfo_PropertyChanged);
            SplitterInfo = new SplitterWnd();
            subPanels = new Dictionary<string, CustomPanel>();
        }
        ~CustomPanel()
        {
            if (splitterInfo != null)
            {
                splitterInfo.PropertyChanged -= splitterInfoPropertyChangedHandler;
                splitterInfo = null;
            }
            subPanels.Clear();
            subPanels = null;
            integrateControl = null;
        }

        private void splitterInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only WndID matters here. The name is copied and the panel is invalidated because
            // OnPaint draws this.Name.
            if (e.PropertyName.Equals("WndID"))
            {
                this.Name = splitterInfo.WndID;
                this.Invalidate();
            }
        }

        public Dictionary<string, CustomPanel> SubPanels
        {
            get { return subPanels; }
            set { subPanels = value; }
        }

        private EventHandler selectedHandler = null;
        public event EventHandler OnSelected
        {
            add { selectedHandler += value; }
            remove { selectedHandler -= value; }
        }

        private MouseOperation mouseCurrentOperation = MouseOperation.None;
        public MouseOperation MouseCurrentOperation
        {
            get { return mouseCurrentOperation; }
            set { mouseCurrentOperation = value; }
        }

        private bool selected = false;
        public bool Selected
        {
            get { return selected; }
            set
            {
                // Assigning the current value again does nothing, so OnSelected fires and the
                // panel repaints only on an actual change.
                if (selected != value)
                {
                    selected = value;
                    if (selectedHandler != null)
                    {
                        selectedHandler(this, new EventArgs());
                    }
                    // The repaint adds or removes the focus rectangle that OnPaint draws while the
                    // panel is selected.
                    this.Invalidate();
                }
            }
        }

        private Control integrateControl = null;
        public Control IntegrateControl
        {
            get { return integrateControl; }
            set { integrateControl = value; }
        }

        private SplitterWnd splitterInfo;
        public SplitterWnd SplitterInfo
        {
            get { return splitterInfo; }
            set
            {
                splitterInfo = value;
                // This subscribes the stored handler to the new SplitterWnd. A null value would
                // fail at this line.
                splitterInfo.PropertyChanged += splitterInfoPropertyChangedHandler;
            }
        }

        private DockStyle subDockStyle;
        public DockStyle SubDockStyle
        {
            get { return subDockStyle; }
            set { subDockStyle = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rect;
            // The frame is skipped when the panel is disabled, even if it is selected.
            if (selected && this.Enabled)
            {
                rect = this.ClientRectangle;
                // Shrinking by one pixel on every side keeps the frame inside the border. For
                // example, a 100x50 client area gives a rectangle at (1,1) of size 98x48.
                rect.Inflate(-1, -1);
                ControlPaint.DrawFocusRectangle(e.Graphics, rect, Color.Blue, Color.Red);
            }
            // The text colour is computed from BackColor so the name is drawn in a colour derived
            // from the background.
            Color cc = ColorHandler.GetInvertColor(this.BackColor);
            using (SolidBrush sb = new SolidBrush(cc))
            {
                // The font is 5 units larger than the panel's own font, so a size of 9 draws at
                // 14. Both the brush and the font are disposed after each paint.
                using (Font font = new Font(this.Font.FontFamily, this.Font.Size + 5))
                {
                    e.Graphics.DrawString(this.Name, font, sb, new PointF(10, 10));
                }
            }
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // A size change invalidates the whole panel, so the frame and name are redrawn for the
            // new client area.
            this.Invalidate();
        }

        /// <summary>
        /// Each Add moves the control out of this panel's Controls into the target, so a copy of
        /// this.Controls is iterated; this panel ends up without the moved controls.
        /// </summary>
        public void CloneControls(CustomPanel targetPanel)
        {
            Control[] ctls = new Control[this.Controls.Count];
            this.Controls.CopyTo(ctls, 0);
            foreach (Control ctl in ctls)
            {
                targetPanel.Controls.Add(ctl);
            }
        }

        /// <summary>
        /// 框架对应的节点值
        /// </summary>
        private XmlNode objectXmlNode;
        /// <summary>
        /// 框架对应的节点值
        /// </summary>
        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set
            {
                // The node is forwarded to splitterInfo only when it differs from the current one.
                // That relies on splitterInfo being set, which the constructor guarantees.
                if (objectXmlNode != value)
                {
                    objectXmlNode = value;
                    splitterInfo.ObjectXmlNode = value;
                }
            }
        }
        /// <summary>
        /// 框架对应的节点值
        /// </summary>
        private CustomTreeNode objectTreeNode;
        /// <summary>
        /// 框架对应的节点值
        /// </summary>
        [Browsable(false)]
        public CustomTreeNode ObjectTreeNode
        {
            get { return objectTreeNode; }
            set { objectTreeNode = value; }
        }
    }
}
