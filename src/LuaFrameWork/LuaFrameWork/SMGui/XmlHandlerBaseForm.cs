/*
 * Implements a borderless window that draws its own title bar on the tool strip, moves when that
 * strip is dragged, and resizes from a thin frame along its edges. The tool-strip and form mouse
 * handlers share drag state: a press records the start point and the window's location or bounds,
 * each move rebuilds the position from those start values, and a release clears the state and the
 * mouse capture. The system-button icon object gets every hover, press, release and leave first,
 * and a press it claims stops dragging. Workspace lookups and static settings are forwarded to
 * BaseForm, and the workspace lookups use this form's Guid as the key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using log4net;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Utils;

namespace LuaFrameWork.SMGui
{
    /// <summary>
    /// The base of the monitor's windows (MainForm, DialogMainForm): a borderless form drawn from
    /// the layout XML, with the tool and status strips its designer code fills in.
    /// </summary>
    public partial class XmlHandlerBaseForm : BaseParentForm
    {
        #region 委托
        public delegate void saveInEventDialogCallBackValueDelegate(SSMessageContainer ssMsgContainer);
        protected delegate void VoidHandle();
        protected delegate void CloseFormDelegate();
        protected delegate void LoadMainFormDelegate(object obj);
        protected delegate void ShowProgressBarFormDelegate(string prompt);
        protected delegate void CloseProgressBarFormDelegate();
        protected delegate void DoSizeDelegate(bool useXmlLayOut);
        protected delegate void TableShowHideDelegate();
        protected delegate void SetServerTimeDelegate();
        protected delegate void ChangeQutoStatesDelegate();
        protected delegate void ChangeImStatesDelegate();
        protected delegate void ControlSSStatusLightDel();
        protected delegate void LockScreanHander();
        protected delegate void SubInitFormDel(XmlHandler xmlHandler, object useXmlLayOut, bool autoScrollFlag);
        protected delegate void ShoFormDelegate();
        protected delegate void LoadDefaultVersionDelegate(LuaFrameWork.SCSMessage.G37 msg);
        protected delegate void modalMsgDelegate(SSMessageContainer ssMsgContainer);
        protected delegate void ShowAutoPopupDialog(SSMessageContainer ssMsgContainer);
        #endregion

        #region 设计器控件 (MainForm.InitializeComponent)
        protected IContainer components;
        protected ToolStrip toolStrip;
        protected ToolStripDropDownButton monitorMenu, propertyMenu, ssServiceMenu, functionMenu, helpMenu;
        protected ToolStripMenuItem tsmiInterfaceSetting, exitMenuItem, propertySubmitMenuItem, propertyExchangeMenuItem,
            propertySettingMenuItem, startSSMenuItem, stopSSMenuItem, logMonitorMenuItem, tsmiModifyCode,
            investorIDPwdSettingTSMI, tsmiHideOrShowStateBar, tsmiScript, startTcpServerMenuItem, stopTcpServerMenuItem,
            valuesSettingMenuItem, ssHelpMenuItem, aboutMenuItem, ToolStripMenuItemHideStatusBar, investorsLoginMenuItem;
        protected ToolStripSeparator toolStripSeparator1;
        protected ColorDialog cdColorInput;
        protected StatusStrip statusStrip;
        protected ContextMenuStrip contextMenuStripStatusBar;
        protected ToolStripStatusLabel toolStripStatusLabel8, toolStripStatusLabelServerState, tsslServerTimeLable, tsslServerTime,
            toolStripStatusLabel1, tsslMarketStateLable, tsslQutoState, tsslOrderStateLable, tsslMarketState,
            toolStripStatusLabel2, toolStripStatusSZorder, toolStripStatusSZssl, toolStripStatusLabel3,
            toolStripStatusShengZorder, toolStripStatusShengZssl, toolStripStatusLabel4, toolStripStatusZhongJorder,
            toolStripStatusZhongJssl, toolStripStatusLabel7, toolStripStatusSQorder, toolStripStatusSQssl,
            toolStripStatusLabel5, toolStripStatusZSorder, toolStripStatusZSssl, toolStripStatusLabel6,
            toolStripStatusDSorder, toolStripStatusDSssl;
        protected System.Windows.Forms.Timer tmrModal;
        protected Panel wndPanel;
        protected Panel bottomPanel;
        protected PictureBox picState;
        protected ToolTip toolTip1;
        #endregion

        /// <summary>
        /// The window's timers and menus go with it, so none of them fires on a closed window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless something assigns it, so the check lets a form with no
            // designer-made components dispose without a NullReferenceException.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 成员变量
        /// <summary>
        /// GetCurrentMethod runs inside this class's constructor, so the logger is named after
        /// XmlHandlerBaseForm even when a derived form is the running instance.
        /// </summary>
        protected readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Starts empty, so GetWorkSpaceID returns an empty string until a Guid is assigned.
        /// </summary>
        private string guid = string.Empty;
        private bool isDialog = false;
        protected SystemDataHanlder systemDataHandler;
        public DialogWorkSpace dialogWorkSpace;
        public CustomerTableViewDialog customerTableViewDialog;
        protected string wsPortfolioID = string.Empty;
        protected string wsStrategyID = string.Empty;
        protected string wsVersionID = string.Empty;
        protected bool lockSplitter = false;
        protected Size firstLoadSize;
        protected string fullScreenSubID = string.Empty;
        protected List<TreeNode> visibleTreeNodeList = new List<TreeNode>();
        protected Dictionary<string, int> requestIDDic = new Dictionary<string, int>();
        protected Dictionary<string, int> InEventDialogRequestID = new Dictionary<string, int>();
        protected Dictionary<string, string> InEventDialogEventID = new Dictionary<string, string>();
        protected SystemControlIcon m_SystemControlIcon = new SystemControlIcon();
        protected SolidBrush m_SolidBrush4DrawTitle;
        protected Thread checkCDGVThread;
        /// <summary>
        /// volatile so a value written on one thread is read fresh by code on another thread.
        /// </summary>
        protected volatile bool m_CloseMeByLua = false;
        protected bool MeIsClosing = false;
        /// <summary>
        /// The production colour stays the default until InitialMenuFontAndBorderColor runs.
        /// </summary>
        private Color m_BorderColor = Color.FromArgb(140, 0, 0);
        #endregion

        #region 属性
        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        public bool IsDialog
        {
            get { return isDialog; }
            set { isDialog = value; }
        }

        /// <summary>
        /// The workspace ID is the second '◎' field of the Guid ("system◎workspace◎handle").
        /// </summary>
        public string GetWorkSpaceID
        {
            get
            {
                // For "sys◎ws1◎h", Split gives three parts and returns "ws1"; a Guid with no '◎'
                // returns empty instead of indexing past a one-element array.
                if (guid.IndexOf('◎') != -1)
                    return guid.Split('◎')[1];
                return string.Empty;
            }
        }

        /// <summary>
        /// Set by Lua before it closes the window, so the closing code keeps the Lua state that is
        /// still running the call.
        /// </summary>
        public bool CloseMeByLua
        {
            get { return m_CloseMeByLua; }
            set { m_CloseMeByLua = value; }
        }

        public bool IsFlashing
        {
            get { return m_SystemControlIcon.IsFlashing; }
            set
            {
                m_SystemControlIcon.IsFlashing = value;
                // BeginInvoke lets any thread set the flag, and the repaint runs on the UI thread.
                // It needs a window handle, so before the strip has one the flag changes without a
                // repaint.
                if (toolStrip != null && toolStrip.IsHandleCreated)
                    toolStrip.BeginInvoke(new VoidHandle(toolStrip.Invalidate));
            }
        }

        /// <summary>
        /// These static properties read BaseForm's shared state, so every window sees the same
        /// handler table, preview flag and lock.
        /// </summary>
        protected static Dictionary<string, SystemDataHanlder> DicSystemDataHanlder
        {
            get { return BaseForm.DicSystemDataHanlder; }
        }

        protected static bool Preview_Flag
        {
            get { return BaseForm.Preview_Flag; }
        }

        protected static ManualResetEvent SCSLock
        {
            get { return BaseForm.SCSLock; }
        }
        #endregion

        #region 工作区查询
        /// <summary>
        /// Returns this form's own handler, while the string overload asks BaseForm for one by key.
        /// </summary>
        public SystemDataHanlder GetSystemDataHandler()
        {
            return systemDataHandler;
        }

        public SystemDataHanlder GetSystemDataHandler(string parameters)
        {
            return BaseForm.GetSystemDataHandler(parameters);
        }

        public DialogWorkSpace GetDialogWorkSpace(string parameters)
        {
            return BaseForm.GetDialogWorkSpace(parameters);
        }

        public SingleXmlPart GetSingleXmlPart(string parameters)
        {
            return BaseForm.GetSingleXmlPart(parameters);
        }

        public XmlHandler GetXmlHandler(string parameters)
        {
            return BaseForm.GetXmlHandler(parameters);
        }
        #endregion

        #region 窗口标题、移动与大小
        /// <summary>
        /// HandleRef keeps the managed owner of the handle reachable until the native call returns.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        protected static extern int GetWindowLong(HandleRef hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        protected static extern IntPtr SetWindowLong(HandleRef hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// The Win32 message a window gets when its non-client area turns active or inactive.
        /// </summary>
        protected const int WM_NCACTIVATE = 0x86;
        /// <summary>
        /// Width in pixels of the edge zone where a press starts a resize.
        /// </summary>
        private const int BorderWidth = 4;
        private bool m_isDragging = false;
        /// <summary>
        /// Screen position of the press, shared by the title-bar move and the edge resize.
        /// </summary>
        private Point m_dragMouseStart;
        private Point m_dragFormStart;
        private AnchorStyles m_resizeEdges = AnchorStyles.None;
        private Rectangle m_resizeStartBounds;

        /// <summary>
        /// Empty here, so a form that does not override it keeps its strip unchanged.
        /// </summary>
        public virtual void InitToolStrip()
        {
        }

        /// <summary>
        /// Test environments ("1") draw a yellow frame, the others the red of the title bar.
        /// </summary>
        protected void InitialMenuFontAndBorderColor()
        {
            // Only the exact string "1" selects the yellow frame; any other value, null included,
            // gives dark red.
            m_BorderColor = CallBackClass.TestOrProduction == "1" ? Color.FromArgb(231, 180, 5) : Color.FromArgb(140, 0, 0);
            if (toolStrip != null)
            {
                // Keeps the system menu font family and fixes the size at 9 points.
                toolStrip.Font = new Font(SystemFonts.MenuFont.FontFamily, 9f);
            }
        }

        /// <summary>
        /// The system buttons on the right, then the title in the free space right of the menus.
        /// </summary>
        public virtual void DrawTitle(Graphics g)
        {
            if (toolStrip == null)
                return;
            m_SystemControlIcon.PaintControlIcon(g);
            int left = 0;
            // left becomes the right edge of the last visible menu item, so the title never
            // overlaps a visible menu.
            foreach (ToolStripItem item in toolStrip.Items)
            {
                if (item.Visible)
                    left = Math.Max(left, item.Bounds.Right);
            }
            SizeF titleSize = g.MeasureString(this.Text, toolStrip.Font);
            // The title is centred unless that would hit the menus. With an 800-wide strip and a
            // 100-wide title, centre x is 350: items ending at 300 give 350, items ending at 400
            // push it to 410.
            float x = Math.Max(left + 10, (toolStrip.Width - titleSize.Width) / 2f);
            float y = (toolStrip.Height - titleSize.Height) / 2f;
            // The brush is cached and rebuilt only when the strip's ForeColor changes, and the old
            // one is disposed so paints do not pile up GDI brushes.
            if (m_SolidBrush4DrawTitle == null || m_SolidBrush4DrawTitle.Color != toolStrip.ForeColor)
            {
                if (m_SolidBrush4DrawTitle != null)
                    m_SolidBrush4DrawTitle.Dispose();
                m_SolidBrush4DrawTitle = new SolidBrush(toolStrip.ForeColor);
            }
            g.DrawString(this.Text, toolStrip.Font, m_SolidBrush4DrawTitle, x, y);
        }

        protected void toolStrip_Paint(object sender, PaintEventArgs e)
        {
            DrawTitle(e.Graphics);
        }

        /// <summary>
        /// A press on the system buttons is left to them; elsewhere on the title bar it starts
        /// moving the window.
        /// </summary>
        protected void toolStrip_MouseDown(object sender, MouseEventArgs e)
        {
            // A true result from OnMouseDown means the icon object took the press, so no drag
            // starts.
            if (e.Button != MouseButtons.Left || m_SystemControlIcon.OnMouseDown(e.Location))
                return;
            // Presses on menu items and on a maximized window are left alone, so menus still open
            // and a maximized window stays in place.
            if (toolStrip.GetItemAt(e.Location) != null || WindowState == FormWindowState.Maximized)
                return;
            m_isDragging = true;
            // Screen coordinates are used because the strip moves with the form, so strip-relative
            // positions would shift during the drag.
            m_dragMouseStart = Control.MousePosition;
            m_dragFormStart = Location;
            // Capture keeps MouseMove and MouseUp coming to the strip even when a fast move leaves
            // it.
            toolStrip.Capture = true;
        }

        protected void toolStrip_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_isDragging)
            {
                Point p = Control.MousePosition;
                // With the form at (100,50), the press at (400,60) and the mouse now at (430,90),
                // the form moves to (130,80).
                Location = new Point(m_dragFormStart.X + p.X - m_dragMouseStart.X, m_dragFormStart.Y + p.Y - m_dragMouseStart.Y);
                return;
            }
            m_SystemControlIcon.OnMouseMove(e.Location);
            // Hover changes on the system buttons need a repaint of the strip.
            toolStrip.Invalidate();
        }

        protected void toolStrip_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_isDragging)
            {
                m_isDragging = false;
                toolStrip.Capture = false;
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                m_SystemControlIcon.OnMouseUp(e.Location);
                // The check skips the repaint if the form was disposed during the icon's release
                // handling.
                if (!IsDisposed)
                    toolStrip.Invalidate();
            }
        }

        protected void toolStrip_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicks on the system buttons or on menu items do not toggle the window state.
            if (e.Button != MouseButtons.Left || m_SystemControlIcon.OnMouseDown(e.Location) || toolStrip.GetItemAt(e.Location) != null)
                return;
            if (!m_SystemControlIcon.GetMaxBoxEnabled())
                return;
            WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            // Keeps the icon object's stored state in step with the window after the toggle.
            m_SystemControlIcon.FormWindowState = WindowState;
        }

        private AnchorStyles GetResizeEdges(Point p)
        {
            AnchorStyles edges = AnchorStyles.None;
            // Only a normal-state borderless window can be resized, so maximized, minimized and
            // framed windows never show resize cursors.
            if (WindowState != FormWindowState.Normal || FormBorderStyle != FormBorderStyle.None)
                return edges;
            // The tests add up, so a corner gives two flags. On an 800x600 form, the point (2,2)
            // gives Left|Top and (798,598) gives Right|Bottom.
            if (p.X <= BorderWidth) edges |= AnchorStyles.Left;
            if (p.X >= Width - BorderWidth) edges |= AnchorStyles.Right;
            if (p.Y <= BorderWidth) edges |= AnchorStyles.Top;
            if (p.Y >= Height - BorderWidth) edges |= AnchorStyles.Bottom;
            return edges;
        }

        private static Cursor GetResizeCursor(AnchorStyles edges)
        {
            bool h = (edges & (AnchorStyles.Left | AnchorStyles.Right)) != 0;
            bool v = (edges & (AnchorStyles.Top | AnchorStyles.Bottom)) != 0;
            if (h && v)
            {
                // Top-left and bottom-right share the diagonal NW-SE cursor, and the other two
                // corners use NE-SW.
                bool nwse = edges == (AnchorStyles.Left | AnchorStyles.Top) || edges == (AnchorStyles.Right | AnchorStyles.Bottom);
                return nwse ? Cursors.SizeNWSE : Cursors.SizeNESW;
            }
            if (h) return Cursors.SizeWE;
            if (v) return Cursors.SizeNS;
            return Cursors.Default;
        }

        /// <summary>
        /// The borderless window is resized from its few pixels of frame.
        /// </summary>
        protected void MainForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            m_resizeEdges = GetResizeEdges(e.Location);
            if (m_resizeEdges != AnchorStyles.None)
            {
                // Each move recomputes from these start bounds rather than adding small steps, so
                // rounding errors do not build up over a drag.
                m_resizeStartBounds = Bounds;
                m_dragMouseStart = Control.MousePosition;
                Capture = true;
            }
        }

        protected void MainForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_resizeEdges == AnchorStyles.None)
            {
                Cursor = GetResizeCursor(GetResizeEdges(e.Location));
                return;
            }
            Point p = Control.MousePosition;
            int dx = p.X - m_dragMouseStart.X, dy = p.Y - m_dragMouseStart.Y;
            Rectangle r = m_resizeStartBounds;
            // Moving the left or top edge shifts the origin and changes the size by the opposite
            // amount, so the far edge stays put. Dragging left by 20 from X=100, W=500 gives X=80,
            // W=520.
            if ((m_resizeEdges & AnchorStyles.Left) != 0) { r.X += dx; r.Width -= dx; }
            if ((m_resizeEdges & AnchorStyles.Right) != 0) { r.Width += dx; }
            if ((m_resizeEdges & AnchorStyles.Top) != 0) { r.Y += dy; r.Height -= dy; }
            if ((m_resizeEdges & AnchorStyles.Bottom) != 0) { r.Height += dy; }
            // The whole rectangle is rejected if any limit fails, so shrinking one side below its
            // minimum also freezes the other side until the pointer comes back.
            if (r.Width >= MinimumSize.Width && r.Height >= MinimumSize.Height && r.Width > 2 * BorderWidth && r.Height > toolStrip.Height)
            {
                // Bounds is only set here, so a rejected move leaves the window at its last
                // accepted size.
                Bounds = r;
            }
        }

        protected void MainForm_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_resizeEdges != AnchorStyles.None)
            {
                m_resizeEdges = AnchorStyles.None;
                // Clearing the edges ends the resize, so later moves only update the cursor again.
                Capture = false;
            }
        }

        protected void MainForm_MouseLeave(object sender, EventArgs e)
        {
            if (m_resizeEdges == AnchorStyles.None)
                Cursor = Cursors.Default;
            // Point.Empty is passed so the icon object gets a point with no real pointer position
            // and can clear its hover look.
            m_SystemControlIcon.OnMouseLeave(Point.Empty);
            if (toolStrip != null)
                toolStrip.Invalidate();
        }

        protected void MainForm_Paint(object sender, PaintEventArgs e)
        {
            if (FormBorderStyle == FormBorderStyle.None)
            {
                // A bordered window has a system frame, so the coloured outline is drawn only when
                // there is no border.
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, m_BorderColor, ButtonBorderStyle.Solid);
            }
        }

        protected void MainForm_Resize(object sender, EventArgs e)
        {
            // Any change, including one made outside this form's own handlers, updates the icon
            // object's stored window state.
            m_SystemControlIcon.FormWindowState = WindowState;
            if (toolStrip != null)
                toolStrip.Invalidate();
            // The form is repainted so the frame outline follows the new client size.
            Invalidate();
        }

        /// <summary>
        /// The workspace's OnMinimizing script runs before the window is minimized.
        /// </summary>
        public void ExecuteLuaOnMinimizing()
        {
            try
            {
                // Both lookups use this form's Guid. If any part is missing or the script text is
                // empty, nothing runs.
                SingleXmlPart part = GetSingleXmlPart(Guid);
                DialogWorkSpace dws = GetDialogWorkSpace(Guid);
                if (part != null && part.WorkSpacePart != null && dws != null && dws.LuaTools != null
                    && !string.IsNullOrEmpty(part.WorkSpacePart.OnMinimizing))
                {
                    dws.LuaTools.Execute(part.WorkSpacePart.OnMinimizing, null);
                }
            }
            catch (Exception ex)
            {
                // Errors from the lookups or the script are logged and swallowed, so the minimize
                // goes ahead anyway.
                log.Error(ex);
            }
        }
        #endregion
    }
}
