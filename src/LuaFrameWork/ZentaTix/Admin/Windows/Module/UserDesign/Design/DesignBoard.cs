/*
 * Hosts a form designer on a Panel: it keeps every design control of a page in one list, paints
 * them itself, and turns mouse, drag-and-drop, keyboard and context-menu input into adding,
 * selecting, moving, resizing, deleting, copying, pasting and binding Lua functions. A left press
 * records a start point and an intended operation. Leaving the drag box either draws a rubber band
 * or starts a DoDragDrop whose target is the board itself; its DragOver and DragDrop handlers then
 * move or resize the selection from saved original bounds. The mouse operation fields, the
 * selection wrappers, the focused wrapper and the saved bounds are shared by all these handlers,
 * and OnPaint reads the current operation to pick the overlay it draws. List order is z-order:
 * group boxes are inserted at the front, painting runs front to back and hit testing back to
 * front.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using ZentaTix.Admin.Windows.Module.UserDesign.Controls;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;
using System.Xml;
using LuaFrameWork.SMGui.CustomerControls;
using UserDesign.SMGui.Common;
using System.Text.RegularExpressions;
using log4net;
using System.Reflection;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Design
{
    /// <summary>
    /// Input handlers, painting and menu commands all work on the same selection and mouse-state
    /// fields, so they must run on the UI thread in the order Windows Forms raises its events.
    /// </summary>
    public class DesignBoard : Panel
    {
        #region 控件属性设置

        /// <summary>
        /// Operation chosen at the left press (None, Move, Resize or Add). LeftButtonMove switches
        /// on it, and mouseCurrentOperation takes it over only once the pointer has left the drag
        /// box.
        /// </summary>
        private MouseOperation mouseDownOperation;
        /// <summary>
        /// Operation actually under way. OnPaint, OnDragOver, OnDragDrop and OnGiveFeedback switch
        /// on it, and LeftButtonUp and EndDragDrop set it back to None.
        /// </summary>
        private MouseOperation mouseCurrentOperation;
        /// <summary>
        /// Edge or corner grabbed for a resize. The resize methods test it bitwise against Left,
        /// Right, Top and Bottom, so a corner changes width and height only through the flags its
        /// value contains.
        /// </summary>
        private ClickPosition resizeMode;
        /// <summary>
        /// Client point of the left press. Move and resize deltas are measured from it rather than
        /// from the previous mouse position.
        /// </summary>
        private Point mouseDownPoint;
        private Point mouseCurrentPoint;
        /// <summary>
        /// A box of SystemInformation.DragSize centred on the press. Moving out of it starts a drag
        /// or a rubber band, and Rectangle.Empty means that no press is pending.
        /// </summary>
        private Rectangle mouseDownRectangle;
        /// <summary>
        /// Paint_Select writes the current rubber band here on every repaint, and AddControl reads
        /// its size. A control placed by dragging in add mode therefore gets the size of the band
        /// drawn by the last paint.
        /// </summary>
        private Rectangle mouseUpRectangle;
        /// <summary>
        /// Bounds of each selected control at the start of a drag, index-aligned with
        /// selectedControls. They serve as the base for live moves and resizes, for restoring a
        /// cancelled drag and as the old values in undo commands.
        /// </summary>
        private List<Rectangle> controlOriginalBounds;
        /// <summary>
        /// Control waiting to be placed. While it is not null, a left press starts Add and the idle
        /// cursor is a cross; LeftButtonUp clears it after placing it.
        /// </summary>
        private DesignControl addControlType;
        /// <summary>
        /// Every control on the page, including those only marked as deleted. Earlier entries are
        /// painted first and are found last by GetControl.
        /// </summary>
        private DesignControlCollection allControls;
        /// <summary>
        /// Wrapper for the control shown as focused. It is created once in the constructor and
        /// never replaced; only its Control changes, and null there means nothing is focused.
        /// </summary>
        private DesignControlEx focusedControl;
        /// <summary>
        /// Wrappers for all selected controls. The focused control is usually one of them, but the
        /// two are kept separately and can diverge.
        /// </summary>
        private DesignControlExCollection selectedControls;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem toolStripCopy;
        private ToolStripMenuItem toolStripCut;
        private ToolStripMenuItem toolStripDelete;
        private ToolStripMenuItem toolStripPaste;
        private PageProperty pageProperty;
        private int pageid;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripSelectAll;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem toolStripBringToFront;
        private ToolStripMenuItem toolStripSendToBack;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem toolStripEditLuaScript;
        private ToolStripMenuItem toolStripGetUriString;

        #endregion 控件属性设置

        #region 事件

        /// <summary>
        /// Raised by RaisePropertyChanged with the focused control, which can be null, whenever
        /// focus changes, a drag ends or arrow keys move the selection.
        /// </summary>
        public event DPropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Receives the new control and, for a freshly created control with a linked label that is
        /// not a check box, that label as well.
        /// </summary>
        public event DesignControlHandler ControlAdded;

        /// <summary>
        /// Raised by the PageProperty setter on every assignment, even when the same object is
        /// assigned again.
        /// </summary>
        public event PagePropertyChangedEventHandler PagePropertyChanged;

        /// <summary>
        /// Raised after a control is placed by click in add mode and after every DeleteControl
        /// call.
        /// </summary>
        public event IsUIChangedEventHandler UIChanged;

        /// <summary>
        /// Receives the controls that a delete or cut marked with ControlStates.Delete, including
        /// their linked labels.
        /// </summary>
        public event DesignControlHandler ControlDeleted;

        /// <summary>
        /// Receives a composite of Location or Size commands after a drag or arrow-key move, and an
        /// empty composite after a context-menu paste.
        /// </summary>
        public event DesignControlPropertyChanged ControlPropertyChanged;

        /// <summary>
        /// Forwards the save event of the Lua editor opened from the context menu.
        /// </summary>
        public event EventHandler LuaChanged;

        #endregion 事件

        #region -构造函数

        /// <summary>
        /// InitializeComponent must run first because it builds the context menu whose items the
        /// click handlers compare against.
        /// </summary>
        public DesignBoard()
        {
            InitializeComponent();
            // OnPaint redraws the whole board with every mouse move, so double buffering keeps
            // that from flickering.
            this.DoubleBuffered = true;
            this.BorderStyle = BorderStyle.FixedSingle;
            // Needed twice over: moves and resizes run as a DoDragDrop onto the board itself, and
            // toolbox buttons are dropped here to create controls.
            AllowDrop = true;
            allControls = new DesignControlCollection();
            // Created empty so that code throughout the class can read focusedControl.Control
            // without a null check on the wrapper.
            focusedControl = new DesignControlEx();
            selectedControls = new DesignControlExCollection();
            controlOriginalBounds = new List<Rectangle>();
        }

        #endregion 构造函数

        #region -OnPaint

        /// <summary>
        /// Paints in a fixed order: optional gradient background, then the controls, then an
        /// overlay chosen by mouseCurrentOperation.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // A gradient is drawn only when both colours are set and differ; the fields start as
            // new Color(), which equals Color.Empty, so by default the Panel background is left as
            // it is.
            if (backBeginColor != Color.Empty && backEndColor != Color.Empty && backBeginColor != backEndColor)
            {
                using (GraphicsPath path = LuaFrameWork.SMGui.CustomerControls.GraphicsHelper.GetButtonRectangle(this.Width, this.Height))
                {
                    // Bounds is relative to the parent, so X and Y are zeroed to give the client
                    // rectangle that the brush spans.
                    Rectangle rec = this.Bounds;
                    rec.X = 0;
                    rec.Y = 0;
                    using (LinearGradientBrush brush = new LinearGradientBrush(rec,
                           BackBeginColor, BackEndColor, BackColorAngle))
                    {
                        e.Graphics.FillPath(brush, path);
                    }
                }
            }

            PaintControls(e.Graphics);

            // Add reuses the rubber-band drawing of Select. While placing a control, that drawing
            // also stores the band in mouseUpRectangle, which AddControl later uses as the size.
            switch (mouseCurrentOperation)
            {
                case MouseOperation.Move:
                    Paint_Move(e.Graphics);
                    break;
                case MouseOperation.Resize:
                    Paint_Resize(e.Graphics);
                    break;
                case MouseOperation.Select:
                    Paint_Select(e.Graphics);
                    break;
                case MouseOperation.None:
                    Paint_None(e.Graphics);
                    break;
                case MouseOperation.Add:
                    Paint_Select(e.Graphics);
                    break;
            }

            base.OnPaint(e);
        }

        #region 状态对应的重画方法

        /// <summary>
        /// Draws in two passes so that group boxes are painted before every other control and never
        /// cover what sits on them. Deleted controls are skipped in both passes, and Flush runs on
        /// the focused wrapper before drawing and on each selected wrapper after.
        /// </summary>
        private void PaintControls(Graphics g)
        {
            if (focusedControl != null && focusedControl.Control != null)
            {
                focusedControl.Flush();
            }

            foreach (DesignControl control in allControls)
            {
                if (control.ControlState == ControlStates.Delete)
                {
                    continue;
                }
                //如果是容器类得先绘制
                if (control is DesignGroupBox)
                {
                    // A control is drawn when showHidedControl is on, or when it is Visible and
                    // ParentIsVisible returns true; the same rule is used by hit testing, band
                    // selection and focusing.
                    if (showHidedControl == true || (control.Visible == true && control.ParentIsVisible()))
                    {
                        control.Paint(g);
                    }
                }
            }

            foreach (DesignControl control in allControls)
            {
                if (control.ControlState == ControlStates.Delete)
                {
                    continue;
                }
                if (control is DesignGroupBox)
                {
                    continue;
                }
                if (showHidedControl == true || (control.Visible == true && control.ParentIsVisible()))
                {
                    control.Paint(g);
                }
            }

            foreach (DesignControlEx selectedControl in selectedControls)
            {
                selectedControl.Flush();
            }
        }

        /// <summary>
        /// Repaints each moving control over the others so it stays on top during the drag, then
        /// draws its Moving frame.
        /// </summary>
        private void Paint_Move(Graphics g)
        {
            foreach (DesignControlEx selectedControl in selectedControls)
            {
                if (selectedControl.Control.ControlState == ControlStates.Delete)
                {
                    continue;
                }
                selectedControl.Control.Paint(g);
                selectedControl.Paint(g, ControlState.Moving);
            }
        }

        /// <summary>
        /// Uses the same drawing as a move: the resized control is painted again on top with the
        /// Moving frame.
        /// </summary>
        private void Paint_Resize(Graphics g)
        {
            foreach (DesignControlEx selectedControl in selectedControls)
            {
                if (selectedControl.Control.ControlState == ControlStates.Delete)
                {
                    continue;
                }
                selectedControl.Control.Paint(g);
                selectedControl.Paint(g, ControlState.Moving);
            }
        }

        /// <summary>
        /// Normalises the two corners so that dragging up or left also works. For example, a press
        /// at (50,40) with the pointer at (10,20) gives a rectangle at (10,20) of size 40×20.
        /// </summary>
        private void Paint_Select(Graphics g)
        {
            int left = Math.Min(mouseDownPoint.X, mouseCurrentPoint.X);
            int right = Math.Max(mouseDownPoint.X, mouseCurrentPoint.X);
            int top = Math.Min(mouseDownPoint.Y, mouseCurrentPoint.Y);
            int bottom = Math.Max(mouseDownPoint.Y, mouseCurrentPoint.Y);
            Rectangle rect = Rectangle.FromLTRB(left, top, right, bottom);

            // A side effect of painting: this is how the band reaches AddControl and LeftButtonUp.
            mouseUpRectangle = rect;
            using (Pen p = new Pen(ForeColor))
            {
                p.DashStyle = DashStyle.Dot;
                g.DrawRectangle(p, rect);
            }
        }

        /// <summary>
        /// Gives each selected control other than the focused one a Selected frame, then draws the
        /// focused control's Focused frame last so it sits on top. Deleted controls get no frame.
        /// </summary>
        private void Paint_None(Graphics g)
        {
            foreach (DesignControlEx selectedControl in selectedControls)
            {
                if (selectedControl.Control == focusedControl.Control || selectedControl.Control.ControlState == ControlStates.Delete)
                {
                    continue;
                }
                selectedControl.Paint(g, ControlState.Selected);
            }
            if (focusedControl != null && focusedControl.Control != null)
            {
                if (focusedControl.Control.ControlState == ControlStates.Delete)
                {
                    return;
                }
                focusedControl.Paint(g, ControlState.Focused);
            }
        }

        #endregion 状态对应的重画方法

        #endregion 绘图

        #region -OnMouse

        #region OnMouse *

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A panel takes no focus by itself: the board takes it, so the keys that follow (arrows, Delete) reach OnPreviewKeyDown.
            Focus();
            // The right button's own handlers do nothing; the menu opens through the
            // ContextMenuStrip property.
            switch (e.Button)
            {
                case MouseButtons.Left:
                    // Only the first press of a double click starts selection or dragging. The
                    // second press reaches only DoubleClick, which opens the Lua editor.
                    if (e.Clicks == 1)
                    {
                        LeftButtonDown(e.Location);
                    }
                    break;
                case MouseButtons.Right:
                    RightButtonDown(e.Location);
                    break;
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// With the left button held, the press is tracked; with no button held, only the cursor
        /// shape changes.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    LeftButtonMove(e.Location);
                    break;

                case MouseButtons.Right:
                    RightButtonMove(e.Location);
                    break;

                default:
                    NoButtonMove(e.Location);
                    break;
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    LeftButtonUp(e.Location);
                    break;

                case MouseButtons.Right:
                    RightButtonUp(e.Location);
                    break;
            }
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Shows a resize arrow when the pointer is over a handle or edge of a selected control;
        /// the first selected wrapper that reports something other than Outer decides. Inner and
        /// Outer both fall to the default branch, which gives a cross in add mode and the normal
        /// arrow otherwise.
        /// </summary>
        private void NoButtonMove(Point point)
        {
            ClickPosition clickPosition = ClickPosition.Outer;
            if (selectedControls.Count > 0)
            {
                foreach (DesignControlEx selectedControl in selectedControls)
                {
                    clickPosition = selectedControl.ClickTest(point);
                    if (clickPosition != ClickPosition.Outer)
                    {
                        break;
                    }
                }
            }

            switch (clickPosition)
            {
                case ClickPosition.Left:
                case ClickPosition.Right:
                    Cursor = Cursors.SizeWE;
                    break;

                case ClickPosition.Top:
                case ClickPosition.Bottom:
                    Cursor = Cursors.SizeNS;
                    break;

                case ClickPosition.LTCorner:
                case ClickPosition.RBCorner:
                    Cursor = Cursors.SizeNWSE;
                    break;

                case ClickPosition.RTCorner:
                case ClickPosition.LBCorner:
                    Cursor = Cursors.SizeNESW;
                    break;

                default:
                    if (addControlType != null)
                    {
                        Cursor = Cursors.Cross;
                        break;
                    }
                    Cursor = Cursors.Default;
                    break;
            }
        }

        #endregion OnMouse *

        #region OnMouse Other

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
        }

        #endregion OnMouse Other

        #endregion OnMouse

        #region -OnMouse的内部执行方法

        #region 鼠标左键事件处理

        /// <summary>
        /// Decides what a left press will do and updates selection and focus before any movement
        /// happens.
        /// </summary>
        private void LeftButtonDown(Point point)
        {
            Point p = point;
            Size size = SystemInformation.DragSize;
            // Centres the drag box on the press. With a 4×4 drag size and a press at (100,60), the
            // box is (98,58,4,4), and leaving it starts a drag.
            p.Offset(-size.Width / 2, -size.Height / 2);

            mouseDownOperation = MouseOperation.None;
            mouseDownPoint = point;
            mouseDownRectangle = new Rectangle(p, size);
            mouseCurrentOperation = MouseOperation.None;
            mouseCurrentPoint = point;

            if (addControlType == null)
            {
                // A placeholder wrapper with no control. Selected wrappers are hit-tested first so
                // their handles win over controls lying under them, and because the loop doesn't
                // break, the last selected wrapper that is hit decides.
                DesignControlEx selectedControlEx = new DesignControlEx();
                if (selectedControls.Count > 0)
                {
                    foreach (DesignControlEx selectedControl in selectedControls)
                    {
                        ClickPosition clickPosition = selectedControl.ClickTest(point);

                        switch (clickPosition)
                        {
                            case ClickPosition.Inner:
                                selectedControlEx = selectedControl;
                                mouseDownOperation = MouseOperation.Move;
                                break;

                            case ClickPosition.Outer:
                                break;

                            default:
                                selectedControlEx = selectedControl;
                                mouseDownOperation = MouseOperation.Resize;
                                resizeMode = clickPosition;
                                break;
                        }
                    }
                }

                // When no selected control was hit, the topmost visible, non-deleted control under
                // the point is used in a new wrapper.
                if (selectedControlEx.Control == null)
                {
                    selectedControlEx.Control = GetControl(point);
                }

                // A press on empty space clears selection and focus; mouseDownOperation stays
                // None, so moving on turns the press into a rubber-band selection.
                if (selectedControlEx.Control == null)
                {
                    selectedControls.Clear();
                    SetFocusedControl(null);
                    Invalidate();
                    return;
                }
                // Only Ctrl with no other modifier toggles the hit control in the selection. On
                // removal, focus moves to the first remaining control; the first addition to an
                // empty selection takes focus. It returns before the plain-click selection reset
                // below.
                if (Control.ModifierKeys == Keys.Control)
                {
                    if (selectedControls.Contains(selectedControlEx))
                    {
                        selectedControls.Remove(selectedControlEx);
                        if (selectedControls.Count > 0)
                        {
                            SetFocusedControl(selectedControls[0].Control);
                        }
                    }
                    else
                    {
                        selectedControls.Add(selectedControlEx);
                        if (selectedControls.Count == 1)
                        {
                            SetFocusedControl(selectedControls[0].Control);
                        }
                    }
                    Invalidate();
                    return;
                }

                // A plain click focuses the hit control. If it was not on a selected control, the
                // selection becomes just that control and the operation becomes Move, so
                // click-and-drag moves an unselected control at once.
                SetFocusedControl(selectedControlEx.Control);
                if (mouseDownOperation == MouseOperation.None)
                {
                    selectedControls.Clear();
                    if (selectedControlEx != null)
                    {
                        selectedControls.Add(selectedControlEx);
                        mouseDownOperation = MouseOperation.Move;
                    }
                }
            }
            else
            {
                // In add mode both operations become Add, so OnPaint draws the placement band from
                // here on.
                mouseUpRectangle.Location = point;
                mouseDownOperation = MouseOperation.Add;
                mouseCurrentOperation = MouseOperation.Add;
            }
        }

        /// <summary>
        /// Reacts to dragging with the left button held, according to the operation chosen at the
        /// press, and repaints on every call.
        /// </summary>
        private void LeftButtonMove(Point point)
        {
            switch (mouseDownOperation)
            {
                // Add only follows the pointer; the band is drawn and stored by Paint_Select.
                case MouseOperation.Add:
                    mouseCurrentPoint = point;
                    break;

                case MouseOperation.Move:
                case MouseOperation.Resize:
                    // Once the pointer leaves the drag box, the current bounds are saved and the
                    // board drags a dummy object onto itself. DoDragDrop blocks until the drag
                    // ends, while OnDragOver applies live positions or sizes. Resetting
                    // mouseDownRectangle in EndDragDrop stops further moves of the same press from
                    // starting another drag.
                    if (mouseDownRectangle != Rectangle.Empty && !mouseDownRectangle.Contains(point))
                    {
                        controlOriginalBounds.Clear();
                        foreach (DesignControlEx selectedControl in selectedControls)
                        {
                            controlOriginalBounds.Add(selectedControl.Control.Bounds);
                        }

                        mouseCurrentOperation = mouseDownOperation;
                        DragDropEffects e = DoDragDrop(new object(), DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link | DragDropEffects.Scroll);
                        // Any result other than Move, such as a drop outside the board or a
                        // cancel, puts every selected control back to its saved bounds.
                        switch (e)
                        {
                            case DragDropEffects.Move:
                                break;

                            default:
                                for (int i = 0, j = selectedControls.Count; i < j; i++)
                                {
                                    selectedControls[i].Control.Bounds = controlOriginalBounds[i];
                                }
                                break;
                        }

                        // Records the change as commands and resets the drag state, then refreshes
                        // listeners showing the focused control.
                        EndDragDrop(point);
                        if (focusedControl.Control != null)
                        {
                            RaisePropertyChanged(focusedControl.Control);
                        }
                    }
                    break;

                case MouseOperation.None:
                    // Leaving the drag box after a press on empty space turns the press into a
                    // rubber-band selection; later moves return here and update the band's corner.
                    if (mouseDownRectangle != Rectangle.Empty && !mouseDownRectangle.Contains(point))
                    {
                        mouseCurrentOperation = MouseOperation.Select;
                        mouseCurrentPoint = point;
                    }
                    break;

                case MouseOperation.Select:
                    mouseCurrentOperation = MouseOperation.Select;
                    mouseCurrentPoint = point;
                    break;
            }
            Invalidate();
        }

        /// <summary>
        /// Completes the operation under way and clears the press state.
        /// </summary>
        private void LeftButtonUp(Point point)
        {
            mouseCurrentPoint = point;

            switch (mouseCurrentOperation)
            {
                case MouseOperation.Add:
                    // The control is placed at the press point; AddControl takes its size from the
                    // band that the last paint stored. Clearing addControlType makes the next
                    // click select again.
                    addControlType.Location = mouseDownPoint;
                    AddControl(addControlType, true);
                    addControlType = null;

                    if (this.UIChanged != null)
                    {
                        this.UIChanged();
                    }

                    break;

                case MouseOperation.Select:
                    int left = Math.Min(mouseDownPoint.X, mouseCurrentPoint.X);
                    int right = Math.Max(mouseDownPoint.X, mouseCurrentPoint.X);
                    int top = Math.Min(mouseDownPoint.Y, mouseCurrentPoint.Y);
                    int bottom = Math.Max(mouseDownPoint.Y, mouseCurrentPoint.Y);

                    Rectangle rect = Rectangle.FromLTRB(left, top, right, bottom);
                    // Selection by band counts any overlap, not full containment. For example, a
                    // band from (0,0) to (10,10) picks up a control at (8,8) of size 50×20. Hidden
                    // and deleted controls are left out.
                    foreach (DesignControl control in allControls)
                    {
                        if (rect.IntersectsWith(control.Bounds))
                        {
                            //根据控件是否可见  操作
                            if (showHidedControl == true || (control.Visible == true && control.ParentIsVisible()))
                            {
                                if (control.ControlState == ControlStates.Delete)
                                {
                                    continue;
                                }
                                AddSelectedControl(control);
                            }
                        }
                    }

                    // The first control picked by the band takes focus.
                    if (selectedControls.Count > 0)
                    {
                        SetFocusedControl(selectedControls[0].Control);
                    }

                    break;

                case MouseOperation.None:
                case MouseOperation.Move:
                case MouseOperation.Resize:
                    break;
            }

            // After a plain click mouseCurrentOperation is still None, so mouseDownOperation keeps
            // its value below; emptying mouseDownRectangle here is what stops a later move from
            // starting a drag, and the next press resets both.
            mouseUpRectangle = Rectangle.Empty;
            mouseDownPoint = Point.Empty;
            mouseDownRectangle = Rectangle.Empty;
            mouseCurrentPoint = point;

            if (mouseCurrentOperation != MouseOperation.None)
            {
                mouseDownOperation = MouseOperation.None;
                mouseCurrentOperation = MouseOperation.None;
                Invalidate();
            }
        }

        /// <summary>
        /// Links a control into its container by name. Controls with a TabPageIndex are left alone.
        /// A non-empty GroupBoxName is matched against a group box's non-empty Value, and otherwise
        /// PanelName against a panel's Name. The linked label joins the same container. The loops
        /// don't stop at a match, so every match adds the control and Parent ends on the last one.
        /// </summary>
        public void AddControlToParent(DesignControl control)
        {
            if ((control.TabPageIndex != null) && (control.TabPageIndex.Length > 0))
            {
                return;
            }

            if ((control.GroupBoxName != null) &&
               (control.GroupBoxName.Length > 0))
            {
                foreach (DesignControl item in this.allControls)
                {
                    if ((item is DesignGroupBox) &&
                       (((DesignGroupBox)item).Value != String.Empty) &&
                       ((((DesignGroupBox)item).Value).Equals(control.GroupBoxName) &&
                       !(item.Equals(control))))
                    {
                        item.Controls.Add(control);
                        control.Parent = item;
                        if (control.HasRelationControl && control.RelationControl != null)
                        {
                            item.Controls.Add(control.RelationControl);
                            control.RelationControl.Parent = item;
                        }
                    }
                }
            }
            else if ((control.PanelName != null) &&
                    (control.PanelName.Length > 0))
            {
                foreach (DesignControl item in this.allControls)
                {
                    if ((item is DesignPanel) &&
                       (((DesignPanel)item).Name.Equals(control.PanelName)) &&
                       (!item.Equals(control)))
                    {
                        item.Controls.Add(control);
                        control.Parent = item;
                        if (control.HasRelationControl && control.RelationControl != null)
                        {
                            item.Controls.Add(control.RelationControl);
                            control.RelationControl.Parent = item;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a control to the board and makes it the only selected and focused control.
        /// newControl marks a control just created from the toolbox or dropped on the board; it
        /// gets a new name and, where it has one, its linked label.
        /// </summary>
        public void AddControl(DesignControl control, bool newControl)
        {
            // Container linking comes first, before size and location change below.
            AddControlToParent(control);

            // The band is used only when it is larger than 4 pixels both ways. Otherwise only a
            // zero dimension gets a default: a click with no drag gives a 0×0 control a size of
            // 100×50. A band exactly 4 pixels wide or high leaves that dimension as it is.
            if (mouseUpRectangle.Width > 4 && mouseUpRectangle.Height > 4)
            {
                control.Size = mouseUpRectangle.Size;
            }
            else
            {
                if (mouseUpRectangle.Height < 4 && control.Size.Height == 0)
                {
                    control.Size = new Size(control.Size.Width, 50);
                }
                if (mouseUpRectangle.Width < 4 && control.Size.Width == 0)
                {
                    control.Size = new Size(100, control.Size.Height);
                }
            }
            if (newControl && control.Name != null)
            {
                // Appends the lowest free number. With TextBox1 and TextBox2 already present, a
                // control named "TextBox" becomes "TextBox3".
                control.Name += GetControlDefaultIndex(control.Name);
            }
            if (newControl && control.HasRelationControl)
            {
                DesignLabelRelation lable = new DesignLabelRelation();
                lable.Text = control.Name;//文本默认和控件名一样
                // The label takes the control's old spot, centred vertically on it, and the
                // control then shifts right by the label width plus 5. For a control at (100,50)
                // of height 20 and a label of height 12, the label lands at (100,54).
                lable.Location = new Point(control.Location.X, control.Location.Y + control.Size.Height / 2 - lable.Size.Height / 2);
                control.RelationControl = lable;
                lable.Name = "Lable" + GetLableDefaultIndex().ToString();
                //复选框比较特殊checkbox 本身带有文本
                if (!(control is DesignCheckBox))
                {
                    allControls.Add(lable);
                }
                control.Location = new Point(control.Location.X + lable.Size.Width + 5, control.Location.Y);
                lable = null;
            }

            // A group box goes to the front of the list, anything else to the back.
            addControlToAllcontrols(control);
            selectedControls.Clear();
            AddSelectedControl(control);
            SetFocusedControl(control);

            if (ControlAdded != null)
            {
                DesignControlCollection dconlecol = new DesignControlCollection();
                dconlecol.Add(control);
                // The event lists exactly what was added to the board's list, so a check box's
                // label is left out here too.
                if (newControl && control.HasRelationControl && !(control is DesignCheckBox))
                {
                    dconlecol.Add(control.RelationControl);
                }
                ControlAdded(dconlecol);
            }
            // The band is cleared so that a later AddControl without a drag does not reuse its
            // size.
            mouseUpRectangle = Rectangle.Empty;
        }

        /// <summary>
        /// Gives an existing control a DesignLabel placed 8 pixels to its left and centred
        /// vertically, unless it already has a linked control. Both index calls run before the
        /// label is added, so they return the same number: with two labels on the board, a control
        /// named "Combo1" gets the text "Combo13" and a label named "Lable3".
        /// </summary>
        public void AddControlLabel(DesignControl control)
        {
            if ((!control.HasRelationControl) || control.RelationControl == null)
            {
                DesignControl lable = new DesignLabel();
                lable.Text = control.Name + GetLableDefaultIndex().ToString();//文本默认和控件名一样
                lable.Location = new Point(control.Location.X - lable.Size.Width - 8, control.Location.Y + control.Size.Height / 2 - lable.Size.Height / 2);

                control.RelationControl = lable;
                control.HasRelationControl = true;
                lable.Name = "Lable" + GetLableDefaultIndex().ToString();
                allControls.Add(lable);
            }
        }

        /// <summary>
        /// The number comes from counting DesignLabel entries plus one, not from the names in use.
        /// Three labels on the board give 4.
        /// </summary>
        private int GetLableDefaultIndex()
        {
            int i = 0;
            foreach (DesignControl control in allControls)
            {
                if (control is DesignLabel)
                    i++;
            }
            return i + 1;
        }

        /// <summary>
        /// Like GetLableDefaultIndex, but it also counts DesignLabelRelation entries.
        /// </summary>
        private int GetLableAndlabelRelationDefaultIndex()
        {
            int i = 0;
            foreach (DesignControl control in allControls)
            {
                if (control is DesignLabel || control is DesignLabelRelation)
                    i++;
            }
            return i + 1;
        }

        /// <summary>
        /// Returns the lowest number i of 1 or more for which text+i matches no control name in the
        /// board's list, deleted ones included. The search ends because the list is finite.
        /// </summary>
        private int GetControlDefaultIndex(string text)
        {
            int i = 1;
            while (true)
            {
                bool existed = false;
                foreach (DesignControl control in allControls)
                {
                    if (control.Name == text + i.ToString())
                    {
                        existed = true;
                    }
                }
                if (!existed)
                {
                    break;
                }
                i = i + 1;
            }
            return i;
        }

        #endregion 鼠标左键事件处理

        #region 鼠标右键事件处理

        private void RightButtonDown(Point point)
        {
        }

        private void RightButtonMove(Point point)
        {
        }

        private void RightButtonUp(Point point)
        {
        }

        #endregion 鼠标右键事件处理

        #endregion OnMouse的内部执行方法

        #region 拖放控件
        #region -拖放的实际工作

        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
        }

        protected override void OnDragLeave(EventArgs e)
        {
            // Shows the no-drop cursor once a drag leaves the board.
            Cursor.Current = Cursors.No;
            base.OnDragLeave(e);
        }

        /// <summary>
        /// OnDragOver always sets Move, so drops on the board arrive with that effect. Coordinates
        /// come in screen space and are converted to client space.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            if (e.Effect == DragDropEffects.Move)
            {
                Point point = PointToClient(new Point(e.X, e.Y));
                switch (mouseCurrentOperation)
                {
                    case MouseOperation.Move:
                        MoveDragDrop(point);
                        break;

                    case MouseOperation.Resize:
                        ResizeDragDrop(point);
                        break;

                    // mouseCurrentOperation is None when the drag did not start from the board,
                    // which is the case for a toolbox button. Only a ToolStripButton creates a
                    // control; the type is chosen by the button's Name, and the pointer button or
                    // an unknown name create nothing.
                    case MouseOperation.None:
                        //处理生成控件
                        if (e.Data.GetDataPresent(typeof(ToolStripButton)) ||
                           e.Data.GetDataPresent(typeof(ToolStripItem)))
                        {
                            ToolStripItem tsItem = null;
                            if (e.Data.GetDataPresent(typeof(ToolStripItem)))
                            {
                                tsItem = e.Data.GetData(typeof(ToolStripItem)) as ToolStripItem;
                            }
                            else
                            {
                                tsItem = e.Data.GetData(typeof(ToolStripButton)) as ToolStripButton;
                            }
                            if (tsItem != null && tsItem is ToolStripButton)
                            {
                                ToolStripButton button = tsItem as ToolStripButton;
                                DesignControl dc = null;
                                #region
                                switch (button.Name)
                                {
                                    case "toolStripButton_Pointer":
                                        dc = null;
                                        break;

                                    case "toolStripButton_Label":
                                        dc = new DesignLabel();
                                        break;

                                    case "toolStripButton_TextBox":
                                        dc = new DesignTextBox();
                                        break;

                                    case "toolStripButton_Button":
                                        dc = new DesignButton();
                                        break;

                                    case "toolStripButton_CheckBox":
                                        dc = new DesignCheckBox();
                                        break;

                                    case "toolStripButton_CheckedListBox":
                                        dc = new DesignCheckedListBox();
                                        break;

                                    case "toolStripButton_RadioButton":
                                        dc = new DesignRadioButton();
                                        break;

                                    case "toolStripButton_MaskedTextBox":
                                        dc = new DesignMaskedTextBox();
                                        break;

                                    case "toolStripButton_LinkLabel":
                                        dc = new DesignLinkLabel();
                                        break;

                                    case "toolStripButton_Panel":
                                        dc = new DesignPanel();
                                        break;

                                    case "toolStripButton_GroupBox":
                                        dc = new DesignGroupBox();
                                        break;

                                    case "toolStripButton_ComboBox":
                                        dc = new DesignComboBox();
                                        break;

                                    case "toolStripButton_ListBox":
                                        dc = new DesignListBox();
                                        break;

                                    case "toolStripButton_ListView":
                                        dc = new DesignListView();
                                        break;

                                    case "toolStripButton_TreeView":
                                        dc = new DesignTreeView();
                                        break;

                                    case "toolStripButton_NumericUpDown":
                                        dc = new DesignNumericUpDown();
                                        break;

                                    case "toolStripButton_ProgressBar":
                                        dc = new DesignProgressBar();
                                        break;

                                    default:
                                        dc = null;
                                        break;
                                }
                                #endregion
                                if (dc != null)
                                {
                                    // The drop point becomes the location, and AddControl gives
                                    // the control a name and a linked label. The band is normally
                                    // empty by then, so the default sizes apply.
                                    dc.Location = this.PointToClient(new Point(e.X, e.Y));//增加位置pannel中靠其他更精确
                                    AddControl(dc, true);
                                    dc = null;
                                }
                            }
                        }
                        break;
                }
                Invalidate();
            }
            base.OnDragDrop(e);
        }

        /// <summary>
        /// Accepts every drag over the board as Move, and during a board-started drag applies the
        /// live position or size at each step.
        /// </summary>
        protected override void OnDragOver(DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;

            Point point = PointToClient(new Point(e.X, e.Y));

            switch (mouseCurrentOperation)
            {
                case MouseOperation.Move:
                    MoveDragOver(point);
                    break;

                case MouseOperation.Resize:
                    ResizeDragOver(point);
                    break;
            }
            Invalidate();
            base.OnDragOver(e);
        }

        protected override void OnQueryContinueDrag(QueryContinueDragEventArgs e)
        {
            base.OnQueryContinueDrag(e);
        }

        /// <summary>
        /// GiveFeedback is raised on the drag source, which for a board drag is the board itself:
        /// SizeAll while moving, and the arrow matching the grabbed edge while resizing.
        /// </summary>
        protected override void OnGiveFeedback(GiveFeedbackEventArgs e)
        {
            e.UseDefaultCursors = false;
            if ((e.Effect & DragDropEffects.Move) == DragDropEffects.Move)
            {
                if (mouseCurrentOperation == MouseOperation.Move)
                {
                    Cursor.Current = Cursors.SizeAll;
                }
                else if (mouseCurrentOperation == MouseOperation.Resize)
                {
                    switch (resizeMode)
                    {
                        case ClickPosition.Left:
                        case ClickPosition.Right:
                            Cursor.Current = Cursors.SizeWE;
                            break;

                        case ClickPosition.Top:
                        case ClickPosition.Bottom:
                            Cursor.Current = Cursors.SizeNS;
                            break;

                        case ClickPosition.LTCorner:
                        case ClickPosition.RBCorner:
                            Cursor.Current = Cursors.SizeNWSE;
                            break;

                        case ClickPosition.RTCorner:
                        case ClickPosition.LBCorner:
                            Cursor.Current = Cursors.SizeNESW;
                            break;

                        default:
                            Cursor.Current = Cursors.Default;
                            break;
                    }
                }
            }

            base.OnGiveFeedback(e);
        }

        #region move和resize的drag工作

        /// <summary>
        /// New positions are always derived from the saved bounds plus the total pointer delta, so
        /// nothing drifts over many steps. With saved location (40,30), press (100,100) and pointer
        /// (112,95), the control goes to (52,25). For a control with a Parent, that parent's bounds
        /// position is subtracted before setting Location.
        /// </summary>
        private void MoveDragOver(Point point)
        {
            int dx = point.X - mouseDownPoint.X;
            int dy = point.Y - mouseDownPoint.Y;
            for (int i = 0, j = selectedControls.Count; i < j; i++)
            {
                DesignControlEx selectedControl = selectedControls[i];

                Point newPoint;
                Rectangle controlOriginalBound = controlOriginalBounds[i];
                newPoint = controlOriginalBound.Location;
                newPoint.Offset(dx, dy);

                if (selectedControl.Control.Parent != null)
                {
                    Rectangle parentBounds = selectedControl.Control.Parent.Bounds;
                    newPoint.Offset(-parentBounds.X, -selectedControl.Control.Parent.Bounds.Y);
                }
                selectedControl.Control.Location = newPoint;
                selectedControl.Flush();
            }
        }

        /// <summary>
        /// Applies the same positions as MoveDragOver for the final drop, without the Flush.
        /// </summary>
        private void MoveDragDrop(Point point)
        {
            int dx = point.X - mouseDownPoint.X;
            int dy = point.Y - mouseDownPoint.Y;
            for (int i = 0, j = selectedControls.Count; i < j; i++)
            {
                DesignControlEx selectedControl = selectedControls[i];

                Point newPoint;
                Rectangle controlOriginalBound = controlOriginalBounds[i];
                newPoint = controlOriginalBound.Location;
                newPoint.Offset(dx, dy);

                if (selectedControl.Control.Parent != null)
                {
                    Rectangle parentBounds = selectedControl.Control.Parent.Bounds;
                    newPoint.Offset(-parentBounds.X, -selectedControl.Control.Parent.Bounds.Y);
                }
                selectedControl.Control.Location = newPoint;
            }
        }

        /// <summary>
        /// Width and height change by the delta on the grabbed sides; a left or top grab moves the
        /// location by the size change actually applied, read back from the control. With saved
        /// bounds (40,30,100,50), a Left grab and dx = -10, the width becomes 110 and X becomes 40
        /// + (100 - 110) = 30, so the right edge stays at 140.
        /// </summary>
        private void ResizeDragOver(Point point)
        {
            int dx = point.X - mouseDownPoint.X;
            int dy = point.Y - mouseDownPoint.Y;
            for (int i = 0, j = selectedControls.Count; i < j; i++)
            {
                DesignControlEx selectedControl = selectedControls[i];
                Rectangle controlOriginalBound = controlOriginalBounds[i];

                Size newSize = controlOriginalBound.Size;
                newSize.Width -= ((resizeMode & ClickPosition.Left) == ClickPosition.Left) ? dx : 0;
                newSize.Width += ((resizeMode & ClickPosition.Right) == ClickPosition.Right) ? dx : 0;
                newSize.Height -= ((resizeMode & ClickPosition.Top) == ClickPosition.Top) ? dy : 0;
                newSize.Height += ((resizeMode & ClickPosition.Bottom) == ClickPosition.Bottom) ? dy : 0;

                selectedControl.Control.Size = newSize;

                Point newPoint = controlOriginalBound.Location;
                newPoint.X += ((resizeMode & ClickPosition.Left) == ClickPosition.Left) ? (controlOriginalBound.Size.Width - selectedControl.Control.Size.Width) : 0;
                newPoint.Y += ((resizeMode & ClickPosition.Top) == ClickPosition.Top) ? (controlOriginalBound.Size.Height - selectedControl.Control.Size.Height) : 0;
                if (selectedControl.Control.Parent != null)
                {
                    Rectangle parentBounds = selectedControl.Control.Parent.Bounds;
                    newPoint.Offset(-parentBounds.X, -selectedControl.Control.Parent.Bounds.Y);
                }
                selectedControl.Control.Location = newPoint;
                selectedControl.Flush();
            }
        }

        /// <summary>
        /// Applies the same size and location as ResizeDragOver for the final drop, without the
        /// Flush.
        /// </summary>
        private void ResizeDragDrop(Point point)
        {
            int dx = point.X - mouseDownPoint.X;
            int dy = point.Y - mouseDownPoint.Y;
            for (int i = 0, j = selectedControls.Count; i < j; i++)
            {
                DesignControlEx selectedControl = selectedControls[i];
                Rectangle controlOriginalBound = controlOriginalBounds[i];

                Size newSize = controlOriginalBound.Size;
                newSize.Width -= ((resizeMode & ClickPosition.Left) == ClickPosition.Left) ? dx : 0;
                newSize.Width += ((resizeMode & ClickPosition.Right) == ClickPosition.Right) ? dx : 0;
                newSize.Height -= ((resizeMode & ClickPosition.Top) == ClickPosition.Top) ? dy : 0;
                newSize.Height += ((resizeMode & ClickPosition.Bottom) == ClickPosition.Bottom) ? dy : 0;

                selectedControl.Control.Size = newSize;

                Point newPoint = controlOriginalBound.Location;
                newPoint.X += ((resizeMode & ClickPosition.Left) == ClickPosition.Left) ? (controlOriginalBound.Size.Width - selectedControl.Control.Size.Width) : 0;
                newPoint.Y += ((resizeMode & ClickPosition.Top) == ClickPosition.Top) ? (controlOriginalBound.Size.Height - selectedControl.Control.Size.Height) : 0;
                if (selectedControl.Control.Parent != null)
                {
                    Rectangle parentBounds = selectedControl.Control.Parent.Bounds;
                    newPoint.Offset(-parentBounds.X, -parentBounds.Y);
                }

                selectedControl.Control.Location = newPoint;
            }
        }

        #endregion move和resize的drag工作

        #endregion 拖放的实际工作

        #region move和resize的end工作

        /// <summary>
        /// Turns a finished drag into one command per selected control and hands the composite to
        /// ControlPropertyChanged. After a cancelled drag the bounds were already restored, so the
        /// new values equal the old ones. All press and drag state is then reset.
        /// </summary>
        private void EndDragDrop(Point point)
        {
            if (selectedControls.Count > 0)
            {
                compositePropertyChangedCommand = new BaseCompositeCommand();
                switch (mouseCurrentOperation)
                {
                    case MouseOperation.Move:
                        EndDragDropMove(point);
                        break;

                    case MouseOperation.Resize:
                        EndDragDropResize(point);
                        break;
                }

                if (ControlPropertyChanged != null)
                {
                    ControlPropertyChanged(this.compositePropertyChangedCommand);
                }
            }

            mouseCurrentOperation = MouseOperation.None;
            mouseDownOperation = MouseOperation.None;
            resizeMode = ClickPosition.Outer;
            mouseDownPoint = Point.Empty;
            mouseDownRectangle = Rectangle.Empty;
            mouseCurrentPoint = Point.Empty;

            foreach (DesignControlEx selectedControl in selectedControls)
            {
                selectedControl.Flush();
            }
            focusedControl.Flush();
        }

        /// <summary>
        /// Each command pairs the control's current Location with the location saved when the drag
        /// began.
        /// </summary>
        private void EndDragDropMove(Point point)
        {
            for (int i = 0, j = selectedControls.Count; i < j; i++)
            {
                DesignPropertyChangedCommand command = new DesignPropertyChangedCommand();
                command.TargetObjects.Add(selectedControls[i].Control);
                command.PropertyName = "Location";
                command.NewValue = selectedControls[i].Control.Location;
                Rectangle elementOrigalBounds = controlOriginalBounds[i];
                command.OldValue = elementOrigalBounds.Location;
                compositePropertyChangedCommand.CommandList.Add(command);
            }
        }

        /// <summary>
        /// Each command pairs the control's current Size with the size saved when the drag began.
        /// </summary>
        private void EndDragDropResize(Point point)
        {
            for (int i = 0, j = selectedControls.Count; i < j; i++)
            {
                DesignPropertyChangedCommand command = new DesignPropertyChangedCommand();
                command.TargetObjects.Add(selectedControls[i].Control);
                command.PropertyName = "Size";
                command.NewValue = selectedControls[i].Control.Size;
                Rectangle elementOrigalBounds = controlOriginalBounds[i];
                command.OldValue = elementOrigalBounds.Size;
                compositePropertyChangedCommand.CommandList.Add(command);
            }
        }

        #endregion move和resize的end工作

        #endregion 拖放控件

        #region 选中状态控件的访问设置

        /// <summary>
        /// Does nothing when the control is already focused, and refuses a hidden control while
        /// showHidedControl is off; null is always accepted. The selection is left unchanged.
        /// </summary>
        public void SetFocusedControl(DesignControl control)
        {
            if (focusedControl.Control == control)
            {
                return;
            }
            if (control != null && showHidedControl == false && (control.Visible == false || control.ParentIsVisible() == false))
            {
                return;
            }
            focusedControl.Control = control;
            RaisePropertyChanged(control);
            Invalidate();
        }

        /// <summary>
        /// Like SetFocusedControl but without the same-control check, so PropertyChanged fires even
        /// when focus does not change.
        /// </summary>
        public void SetSelectedControl(DesignControl control)
        {
            if (control != null && showHidedControl == false && (control.Visible == false || control.ParentIsVisible() == false))
            {
                return;
            }
            focusedControl.Control = control;
            RaisePropertyChanged(control);
            Invalidate();
        }

        public DesignControl GetSelectedControl()
        {
            return focusedControl.Control;
        }

        private void RaisePropertyChanged(DesignControl control)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(control);
            }
        }

        #endregion 选中状态控件的访问设置

        #region 增加选中状态的控件

        /// <summary>
        /// Wraps the control in a new DesignControlEx; it does not check whether the control is
        /// already selected.
        /// </summary>
        private void AddSelectedControl(DesignControl control)
        {
            DesignControlEx selectedControl = new DesignControlEx(control);
            selectedControls.Add(selectedControl);
        }

        #endregion 增加选中状态的控件

        /// <summary>
        /// Group boxes go to the front so they are painted under other controls and found last by
        /// hit testing.
        /// </summary>
        private void addControlToAllcontrols(DesignControl control)
        {
            if (control is DesignGroupBox)
            {
                allControls.Insert(0, control);
            }
            else
            {
                allControls.Add(control);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
        }

        #region 属性

        /// <summary>
        /// Prefix to which the focused control's name is appended for the URI dialog; while it is
        /// empty, that menu item only shows a message.
        /// </summary>
        private string ldUriString = string.Empty;
        public string LdUriString
        {
            get { return ldUriString; }
            set { ldUriString = value; }
        }

        /// <summary>
        /// Write-only; assigning a control switches the board into add mode until the next left
        /// release places it.
        /// </summary>
        public DesignControl AddControlType
        {
            set
            {
                addControlType = value;
            }
        }

        public Color BackBeginColor
        {
            get
            {
                return backBeginColor;
            }
            set
            {
                this.backBeginColor = value;
            }
        }

        public Color BackEndColor
        {
            get { return backEndColor; }
            set { backEndColor = value; }
        }

        public float BackColorAngle
        {
            get { return backColorAngle; }
            set { backColorAngle = value; }
        }

        /// <summary>
        /// Decides whether hidden controls, and controls whose parents are hidden, are painted,
        /// hit-tested, band-selected and focusable.
        /// </summary>
        public bool ShowHidedControl
        {
            get
            {
                return showHidedControl;
            }

            set
            {
                showHidedControl = value;
            }
        }

        /// <summary>
        /// Replacing the list leaves the selection and focus wrappers pointing at controls from the
        /// old list.
        /// </summary>
        public DesignControlCollection DesignControls
        {
            get { return allControls; }

            set { allControls = value; }
        }

        public PageProperty PageProperty
        {
            get
            {
                return this.pageProperty;
            }

            set
            {
                this.pageProperty = value;
                if (PagePropertyChanged != null)
                {
                    PagePropertyChanged(this.pageProperty);
                }
            }
        }

        /// <summary>
        /// The setter bypasses SetFocusedControl: no visibility check, no event and no repaint.
        /// </summary>
        public DesignControl FocusedControl
        {
            get { return focusedControl.Control; }
            set { focusedControl.Control = value; }
        }

        public DesignControlCollection SelectedControls
        {
            // Returns a new collection of the controls, not the wrappers, so changing it does not
            // change the selection.
            get
            {
                DesignControlCollection controls = new DesignControlCollection();
                foreach (DesignControlEx item in selectedControls)
                {
                    if (item.Control != null)
                    {
                        controls.Add(item.Control);
                    }
                }
                return controls;
            }
            set
            {
                // Only null has an effect, clearing the selection; any other value is ignored.
                if (value == null)
                {
                    selectedControls.Clear();
                }
            }
        }

        public void FlushSelectedControls()
        {
            foreach (DesignControlEx item in selectedControls)
            {
                item.Flush();
            }
            if (focusedControl != null && focusedControl.Control != null)
            {
                focusedControl.Flush();
            }
        }

        public MouseOperation MouseCurrentOperation
        {
            set { mouseCurrentOperation = value; }
        }

        public int PageID
        {
            get
            {
                return this.pageid;
            }

            set
            {
                this.pageid = value;
            }
        }

        #endregion 属性

        #region 内部工具

        #region--public DesignControl GetControl(Point point)

        /// <summary>
        /// Searches a reversed copy so that the last-drawn control under the point wins. Because
        /// group boxes sit at the front of the list, a control lying on a group box is found before
        /// the box. Hidden and deleted controls are passed over.
        /// </summary>
        private DesignControl GetControl(Point point)
        {
            DesignControlCollection controls = new DesignControlCollection();
            controls.AddRange(this.allControls);
            controls.Reverse();
            foreach (DesignControl control in controls)
            {
                if (control.Bounds.Contains(point))
                {
                    if (showHidedControl == true || (control.Visible == true && control.ParentIsVisible()))
                    {
                        if (control.ControlState == ControlStates.Delete)
                        {
                            continue;
                        }
                        return control;
                    }
                }
            }
            return null;
        }

        private DesignControl GetControl(int x, int y)
        {
            return GetControl(new Point(x, y));
        }

        #endregion--public DesignControl GetControl(Point point)

        /// <summary>
        /// Builds the context menu from resources and wires its ItemClicked and Opening handlers,
        /// plus the board's DoubleClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesignBoard));
            this.contextMenu = new ContextMenuStrip(this.components);

            this.toolStripCut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBringToFront = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSendToBack = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripEditLuaScript = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripGetUriString = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            //
            // contextMenu
            //
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripCut,
            this.toolStripCopy,
            this.toolStripPaste,
            this.toolStripDelete,
            this.toolStripSeparator1,
            this.toolStripSelectAll,
            this.toolStripSeparator2,
            this.toolStripBringToFront,
            this.toolStripSendToBack,
            this.toolStripSeparator3,
            this.toolStripEditLuaScript,
            this.toolStripGetUriString});
            this.contextMenu.Name = "contextMenu";
            resources.ApplyResources(this.contextMenu, "contextMenu");
            this.contextMenu.ItemClicked += new ToolStripItemClickedEventHandler(this.contextMenu_ItemClicked);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            //
            // toolStripCut
            //
            this.toolStripCut.Name = "toolStripCut";
            resources.ApplyResources(this.toolStripCut, "toolStripCut");
            //
            // toolStripCopy
            //
            this.toolStripCopy.Name = "toolStripCopy";
            resources.ApplyResources(this.toolStripCopy, "toolStripCopy");
            //
            // toolStripPaste
            //
            this.toolStripPaste.Name = "toolStripPaste";
            resources.ApplyResources(this.toolStripPaste, "toolStripPaste");
            //
            // toolStripDelete
            //
            this.toolStripDelete.Name = "toolStripDelete";
            resources.ApplyResources(this.toolStripDelete, "toolStripDelete");
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            //
            // toolStripSelectAll
            //
            this.toolStripSelectAll.Name = "toolStripSelectAll";
            resources.ApplyResources(this.toolStripSelectAll, "toolStripSelectAll");
            //
            // toolStripSeparator2
            //
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            //
            // toolStripBringToFront
            //
            this.toolStripBringToFront.Name = "toolStripBringToFront";
            resources.ApplyResources(this.toolStripBringToFront, "toolStripBringToFront");
            //
            // toolStripSendToBack
            //
            this.toolStripSendToBack.Name = "toolStripSendToBack";
            resources.ApplyResources(this.toolStripSendToBack, "toolStripSendToBack");
            //
            // toolStripSeparator3
            //
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            //
            // toolStripEditLuaScript
            //
            this.toolStripEditLuaScript.Name = "toolStripEditLuaScript";
            resources.ApplyResources(this.toolStripEditLuaScript, "toolStripEditLuaScript");
            //
            // toolStripGetUriString
            //
            this.toolStripGetUriString.Name = "toolStripGetUriString";
            resources.ApplyResources(this.toolStripGetUriString, "toolStripGetUriString");

            this.ContextMenuStrip = this.contextMenu;
            this.DoubleClick += new EventHandler(this.DesignBoard_DoubleClick);
            resources.ApplyResources(this, "$this");
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A double click on the board does the same as choosing the Lua script item in the menu.
        /// </summary>
        private void DesignBoard_DoubleClick(object sender, EventArgs e)
        {
            ToolStripItemClickedEventArgs e1 = new ToolStripItemClickedEventArgs(toolStripEditLuaScript);
            contextMenu_ItemClicked(contextMenu, e1);
        }

        /// <summary>
        /// Paste is enabled when the clipboard holds data under the format named after
        /// DesignControl's full type name. Cut, copy and delete need a selection, bring-to-front
        /// and send-to-back need a focused control, and the remaining items stay enabled.
        /// </summary>
        private void contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DataFormats.Format myFormat = DataFormats.GetFormat(typeof(DesignControl).FullName);
            toolStripPaste.Enabled = System.Windows.Forms.Clipboard.ContainsData(myFormat.Name);
            if (selectedControls.Count > 0)
            {
                toolStripCut.Enabled = true;
                toolStripCopy.Enabled = true;
                toolStripDelete.Enabled = true;
            }
            else
            {
                toolStripCut.Enabled = false;
                toolStripCopy.Enabled = false;
                toolStripDelete.Enabled = false;
            }
            toolStripBringToFront.Enabled = false;
            toolStripSendToBack.Enabled = false;
            if (focusedControl != null && focusedControl.Control != null)
            {
                toolStripBringToFront.Enabled = true;
                toolStripSendToBack.Enabled = true;
            }
        }

        /// <summary>
        /// Clipboard commands for callers outside the board that act on the focused control alone.
        /// They store a single DesignControl, while the context menu stores a List under the same
        /// format name; each paste reads its own type with "as", so a payload of the other type
        /// pastes nothing.
        /// </summary>
        public void OutMenu_ItemClicked(string controlName)
        {
            switch (controlName)
            {
                case "Copy":
                    DataFormats.Format myFormatd = DataFormats.GetFormat(typeof(DesignControl).FullName);
                    IDataObject dataObjd = new System.Windows.Forms.DataObject();
                    dataObjd.SetData(myFormatd.Name, false, focusedControl.Control);
                    System.Windows.Forms.Clipboard.SetDataObject(dataObjd, false);
                    break;

                case "Cut":
                    if (focusedControl.Control == null)
                    {
                        return;
                    }
                    DataFormats.Format myFormatc = DataFormats.GetFormat(typeof(DesignControl).FullName);
                    IDataObject dataObjc = new System.Windows.Forms.DataObject();
                    dataObjc.SetData(myFormatc.Name, false, focusedControl.Control);
                    System.Windows.Forms.Clipboard.SetDataObject(dataObjc, false);

                    // This cut removes the control from the list outright, unlike the context-menu
                    // cut, and raises no ControlDeleted event.
                    allControls.Remove(focusedControl.Control);
                    selectedControls.Remove(focusedControl);
                    focusedControl.Control = null;
                    focusedControl.Flush();
                    break;

                case "Paste":
                    DataFormats.Format myFormat = DataFormats.GetFormat(typeof(DesignControl).FullName);
                    if (System.Windows.Forms.Clipboard.ContainsData(myFormat.Name))
                    {
                        IDataObject dataObjp = System.Windows.Forms.Clipboard.GetDataObject();
                        if (dataObjp.GetDataPresent(myFormat.Name))
                        {
                            DesignControl ctll = dataObjp.GetData(myFormat.Name) as DesignControl;
                            if (ctll != null)
                            {
                                // The pasted control always lands at (20,30), keeps its name and
                                // is not selected.
                                ctll.Location = new Point(20, 30);
                                this.addControlToAllcontrols(ctll);
                            }
                        }
                    }
                    break;
            }
            Invalidate();
        }

        /// <summary>
        /// 判断对象是否可以序列化
        /// </summary>
        /// <param name="obj">要序列化的对象</param>
        /// <returns>true表示可以序列化，false表示不可序列化</returns>
        private static bool IsSerializable(Object obj)
        {
            // The object is serialized into a throwaway stream just to test it; on failure the
            // reason is logged and also shown in a message box, and the copy and cut loops then
            // leave that control out.
            Stream stream = new MemoryStream();
            BinaryFormatter formatter = new BinaryFormatter();
            try
            {
                formatter.Serialize(stream, obj);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("Your object cannot be serialized. The reason is: " + ex.ToString());
                MessageBox.Show("Your object cannot be serialized. The reason is: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// A BinaryFormatter round trip gives deep copies, so the controls pasted each time are
        /// separate objects from the list read off the clipboard.
        /// </summary>
        private static List<DesignControl> CloneControls(List<DesignControl> controls)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, controls);
                stream.Position = 0;
                return formatter.Deserialize(stream) as List<DesignControl>;
            }
        }

        /// <summary>
        /// Dispatches on which menu item was clicked; every branch ends with a repaint.
        /// </summary>
        private void contextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            #region --复制
            if (e.ClickedItem == toolStripCopy) // 源
            {
                DataFormats.Format myFormat = DataFormats.GetFormat(typeof(DesignControl).FullName);
                IDataObject dataObj = new System.Windows.Forms.DataObject();
                List<DesignControl> lstControl = new List<DesignControl>();
                if (selectedControls.Count > 0)
                {
                    foreach (DesignControlEx item in selectedControls)
                    {
                        // Selected DesignLabelRelation entries are skipped. The CutOrCopy flag is
                        // set before serialization so paste can tell whether to rename; an empty
                        // selection puts an empty list on the clipboard.
                        if (item.Control is DesignLabelRelation)
                            continue;
                        else
                        {
                            item.Control.CutOrCopy = (int)CutOrCopyFlag.Copy;
                            if (IsSerializable(item.Control))
                            {
                                lstControl.Add(item.Control);
                            }
                        }
                    }
                }
                dataObj.SetData(myFormat.Name, false, lstControl);
                System.Windows.Forms.Clipboard.SetDataObject(dataObj, false);
            }
            else if (e.ClickedItem == toolStripCut)   //源
            {
                bool bIsColFlag = false;
                DataFormats.Format myFormat = DataFormats.GetFormat(typeof(DesignControl).FullName);
                IDataObject dataObj = new System.Windows.Forms.DataObject();
                DesignControlCollection dccRemoveRelation = new DesignControlCollection();
                List<DesignControl> lstControl = new List<DesignControl>();
                if (selectedControls.Count > 0)
                {
                    foreach (DesignControlEx item in selectedControls)
                    {
                        // Every selected control and its linked control go into the event list
                        // before the serialization test, so the list can hold controls that were
                        // not marked.
                        if (!dccRemoveRelation.Contains(item.Control))
                        {
                            dccRemoveRelation.Add(item.Control);
                        }
                        if (item.Control.RelationControl != null)
                        {
                            if (!dccRemoveRelation.Contains(item.Control.RelationControl))
                            {
                                dccRemoveRelation.Add(item.Control.RelationControl);
                            }
                        }
                        if (item.Control is DesignLabelRelation)
                        {
                            bIsColFlag = true;
                            continue;
                        }
                        else
                        {
                            item.Control.CutOrCopy = (int)CutOrCopyFlag.Cut;
                            if (IsSerializable(item.Control))
                            {
                                bIsColFlag = true;
                                lstControl.Add(item.Control);
                                // Cut controls are only marked Delete and stay in the list; their
                                // linked control is marked too when it is on the board.
                                item.Control.ControlState = ControlStates.Delete;
                                if (item.Control.HasRelationControl && item.Control.RelationControl!=null && allControls.Contains(item.Control.RelationControl))
                                {
                                    bIsColFlag = true;
                                    item.Control.RelationControl.ControlState = ControlStates.Delete;
                                }
                            }
                        }
                    }
                }
                dataObj.SetData(myFormat.Name, false, lstControl);
                System.Windows.Forms.Clipboard.SetDataObject(dataObj, false);
                // Selection and focus are cleared directly, so no PropertyChanged event is raised
                // for this.
                selectedControls.Clear();
                focusedControl.Control = null;
                focusedControl.Flush();
                if (bIsColFlag)
                {
                    if (ControlDeleted != null)
                    {
                        ControlDeleted(dccRemoveRelation);
                    }
                }
                this.Invalidate();
            }
            #endregion --复制
            else if (e.ClickedItem == toolStripPaste)
            {
                bool bIsColFlag = false;
                DataFormats.Format myFormat = DataFormats.GetFormat(typeof(DesignControl).FullName);
                if (System.Windows.Forms.Clipboard.ContainsData(myFormat.Name))
                {
                    IDataObject dataObj = System.Windows.Forms.Clipboard.GetDataObject();
                    if (dataObj.GetDataPresent(myFormat.Name))
                    {
                        List<DesignControl> lstControl = dataObj.GetData(myFormat.Name) as List<DesignControl>;
                        if (lstControl != null)
                        {
                            // Cloning first lets the same clipboard content be pasted again as new
                            // objects.
                            lstControl = CloneControls(lstControl);
                        }
                        if (lstControl != null && lstControl.Count > 0)
                        { 
                            foreach (DesignControl control in lstControl)
                            {
                                // Copied controls get a fresh name from ControlTypeName plus the
                                // lowest free number; cut controls keep their names.
                                if (control.CutOrCopy == (int)CutOrCopyFlag.Copy)
                                {
                                    control.Name = control.ControlTypeName + GetControlDefaultIndex(control.ControlTypeName);
                                }
                                // Edit state brings back controls that were marked Delete when
                                // they were cut.
                                control.ControlState = ControlStates.Edit;
                                if (control.HasRelationControl)
                                {
                                    if (control.RelationControl != null)
                                    {
                                        // The linked control is renamed "Label" with a count-based
                                        // number. It is added to the board and selected only when
                                        // the owner is not a check box, while every pasted control
                                        // shifts by (5,5).
                                        control.RelationControl.Name = "Label" + GetLableDefaultIndex().ToString();
                                        control.RelationControl.ControlState = ControlStates.Edit;
                                    }
                                    if (control is DesignCheckBox)
                                    {
                                        control.Location = new Point(control.Location.X + 5, control.Location.Y + 5);
                                    }
                                    else
                                    {
                                        control.Location = new Point(control.Location.X + 5, control.Location.Y + 5);
                                        if (control.RelationControl != null)
                                        {
                                            control.RelationControl.Location = new Point(control.RelationControl.Location.X + 5, control.RelationControl.Location.Y + 5);
                                            addControlToAllcontrols(control.RelationControl);
                                            selectedControls.Add(new DesignControlEx(control.RelationControl));
                                            bIsColFlag = true;
                                        }
                                    }
                                    this.addControlToAllcontrols(control);
                                    // The current selection is not cleared first, so pasted
                                    // controls join whatever was selected.
                                    selectedControls.Add(new DesignControlEx(control));
                                    bIsColFlag = true;
                                }
                                else
                                {
                                    control.Location = new Point(control.Location.X + 5, control.Location.Y + 5);
                                    this.addControlToAllcontrols(control);
                                    selectedControls.Add(new DesignControlEx(control));
                                    bIsColFlag = true;
                                }
                            }
                        }
                    }
                }

                if (bIsColFlag)
                {
                    if (ControlPropertyChanged != null)
                    {
                        // A new, empty composite is raised, so listeners hear that the page
                        // changed but get no commands.
                        compositePropertyChangedCommand = new BaseCompositeCommand();
                        ControlPropertyChanged(compositePropertyChangedCommand);
                    }
                }
            }
            else if (e.ClickedItem == toolStripDelete)
            {
                DeleteControl();
            }
            else if (e.ClickedItem == toolStripSelectAll)
            {
                // Adds a wrapper for every entry in the list, with no filter for deleted or hidden
                // controls and without clearing the current selection.
                foreach (DesignControl control in allControls)
                {
                    AddSelectedControl(control);
                }
            }
            else if (e.ClickedItem == toolStripBringToFront)
            {

                // Moving the control to the end of the list makes it paint last and win hit tests.
                allControls.Remove(focusedControl.Control);
                allControls.Add(focusedControl.Control);
            }
            else if (e.ClickedItem == toolStripSendToBack)
            {
                // Moving the control to the start of the list makes it paint first and lose hit
                // tests.
                allControls.Remove(focusedControl.Control);
                allControls.Insert(0, focusedControl.Control);
            }
            else if (e.ClickedItem == toolStripEditLuaScript)
            {
                // Makes sure the focused control is bound to a Lua function stored under the
                // LuaScript node of its workspace part, generating a stub when needed, then opens
                // the editor modally and applies the function name it returns.
                if (focusedControl.Control == null)
                {
                    return;
                }

                LuaMainForm luaEditorMdiForm = new LuaMainForm(ProgramLanguage.Lua);
                bool bExecluteLuaChanged = false;
                WorkSpacePart part = null;
                if (focusedControl.Control != null)
                {
                    IXmlObject xml = focusedControl.Control as IXmlObject;
                    part = XmlHandler.GetInstance4XML().GetWorkSpacePartFromTreeNode(xml.ObjectTreeNode);
                }
                // The LuaScript node is created on the part's XML node when it is missing, so the
                // rest of the branch always has a node to read and write.
                XmlNode node = XmlHandler.GetInstance4XML().SelectSingleXmlNode(part.ObjectXmlNode, "LuaScript");
                if (node == null)
                {
                    node = XmlHandler.GetInstance4XML().XmlDoc.CreateNode(XmlNodeType.Element, "LuaScript", "");
                    part.ObjectXmlNode.AppendChild(node);
                }
                luaEditorMdiForm.CurrentWorkSpacePart = part;
                string sOriginalLua = node.InnerText;
                luaEditorMdiForm.OrignalLuaText = sOriginalLua;
                luaEditorMdiForm.OriganlFunctionName = focusedControl.Control.ExecuteLua;
                //如果没设置名字
                string strName = focusedControl.Control.Name;
                // The control name becomes part of a Lua function name, so an empty name or one
                // with characters outside letters, digits and underscore is replaced by the type
                // name; a DesignButton named "ok btn" yields "DesignButton_ExecuteLua".
                if (strName == null || strName.Length == 0)
                {
                    strName = focusedControl.Control.GetType().Name;
                }
                else
                {                    
                    //脚本方法名称只能包含字母数字和下划线
                    String regex = "^[A-Za-z0-9_]+$";
                    Regex ex = new Regex(regex);
                    if (!ex.IsMatch(strName))
                    {
                        strName = focusedControl.Control.GetType().Name;
                    }            
                }

                string name = strName  + "_ExecuteLua";

                if (focusedControl.Control.ExecuteLua == null ||
                    focusedControl.Control.ExecuteLua.Length == 0)
                {
                    // The parentheses in the pattern are a regex group, not literal text, so the
                    // test matches any script line starting with "function" followed by the name;
                    // "function Button1_ExecuteLua_2(scope)" also matches the Button1 pattern.
                    string controlregexPattern = "function\\s*" + strName + "_ExecuteLua\\s*([^)]*)";
                    Regex regexP = new Regex(controlregexPattern);
                    if (regexP.IsMatch(sOriginalLua) == false)
                    {
                        // A stub taking a scope argument is appended to the script, and the
                        // binding name gets the "(@TargetScope)" suffix.
                        StringBuilder sb = new StringBuilder();
                        sb.Append("\r\n");
                        sb.Append("-- 参数scope表示调用该函数控件的路径\r\n");
                        sb.Append("function " + strName + "_ExecuteLua" + "(scope)\r\n");
                        sb.Append("    -- todo something\r\n");
                        sb.Append("end\r\n");
                        string innerText = sOriginalLua + sb.ToString();
                        node.InnerText = innerText;
                        bExecluteLuaChanged = true;
                        name = strName  + "_ExecuteLua" + "(@TargetScope)";
                    }
                    else
                    {
                        // Otherwise the lowest free suffix is chosen: if Button1_ExecuteLua_1 and
                        // _2 exist, the stub is named Button1_ExecuteLua_3 and the binding is
                        // "Button1_ExecuteLua_3(@TargetScope)".
                        int i = 1;
                        controlregexPattern = "function\\s*" + strName + "_ExecuteLua_" + i + "\\s*([^)]*)";
                        regexP = new Regex(controlregexPattern);
                        while (regexP.IsMatch(sOriginalLua) == true)
                        {
                            i++;
                            controlregexPattern = "function\\s*" + strName + "_ExecuteLua_" + i + "\\s*([^)]*)";
                            regexP = new Regex(controlregexPattern);
                        }
                        StringBuilder sb = new StringBuilder();
                        sb.Append("\r\n");
                        sb.Append("-- 参数scope表示调用该函数控件的路径\r\n");
                        sb.Append("function " + strName + "_ExecuteLua_" + i + "(scope)\r\n");
                        sb.Append("    -- todo something\r\n");
                        sb.Append("end\r\n");
                        string innerText = sOriginalLua + sb.ToString();
                        node.InnerText = innerText;
                        bExecluteLuaChanged = true;
                        name = strName + "_ExecuteLua_" + i + "(@TargetScope)";
                    }
                }
                else
                {
                    //第一种判断是否是存在的
                    string oldFunction = string.Empty;
                    //"func(@TargetScope)"
                    if (focusedControl.Control.ExecuteLua.Contains("(@TargetScope)"))
                    {
                        string oldFun = focusedControl.Control.ExecuteLua.Replace("(@TargetScope)", string.Empty);
                        oldFunction = "function\\s*" + oldFun + "\\s*([^)]*)";
                        Regex rex = new Regex(oldFunction);
                        if (rex.IsMatch(sOriginalLua) == false)
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append("\r\n");
                            sb.Append("-- 参数scope表示调用该函数控件的路径\r\n");
                            sb.Append("function " + oldFun + "(scope)\r\n");
                            sb.Append("    -- todo something\r\n");
                            sb.Append("end\r\n");
                            string innerText = sOriginalLua + sb.ToString();
                            node.InnerText = innerText;
                        }
                    }
                    else
                    {
                        oldFunction = "function\\s*" + focusedControl.Control.ExecuteLua + "\\s*([^)]*)";
                        Regex rex = new Regex(oldFunction);
                        if (rex.IsMatch(sOriginalLua) == false)
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append("\r\n");
                            sb.Append("function " + focusedControl.Control.ExecuteLua + "()\r\n");
                            sb.Append("    -- todo something\r\n");
                            sb.Append("end\r\n");
                            string innerText = sOriginalLua + sb.ToString();
                            node.InnerText = innerText;
                        }
                    }

                    name = focusedControl.Control.ExecuteLua;
                }

                // A null binding gets a new ExecuteLua element on the control's XML node and the
                // property is set; an empty one updates an existing ExecuteLua element, or else
                // OnClick, and leaves the property empty for now.
                if (focusedControl.Control.ExecuteLua == null)
                {
                    XmlNode nodeExecuteLua = XmlHandler.GetInstance4XML().XmlDoc.CreateNode(XmlNodeType.Element, "ExecuteLua", "");
                    nodeExecuteLua.InnerText = name;
                    focusedControl.Control.ObjectXmlNode.AppendChild(nodeExecuteLua);                   
                    focusedControl.Control.ExecuteLua = name;
                }
                else if (focusedControl.Control.ExecuteLua != null && focusedControl.Control.ExecuteLua.Length == 0 && focusedControl.Control.ObjectXmlNode != null)
                {
                    XmlNode nodeExecuteLua = XmlHandler.GetInstance4XML().SelectSingleXmlNode(focusedControl.Control.ObjectXmlNode, "ExecuteLua");
                    if (nodeExecuteLua == null)
                    {
                        nodeExecuteLua = XmlHandler.GetInstance4XML().SelectSingleXmlNode(focusedControl.Control.ObjectXmlNode, "OnClick");
                    }
                    if (nodeExecuteLua != null)
                    {
                        nodeExecuteLua.InnerText = name;
                    }
                }

                // The editor gets the bare function name: "Button1_ExecuteLua(@TargetScope)"
                // becomes "Button1_ExecuteLua".
                name = name.Contains("(") ? name.Split('(')[0] : name;
                luaEditorMdiForm.OriganlFunctionName = name;
                luaEditorMdiForm.InitScript(0,true);
                // Saves made while the editor is open update the binding through
                // luaEditorMdiForm_SaveChange.
                luaEditorMdiForm.SaveChangeEvent += new EventHandler(luaEditorMdiForm_SaveChange);

                string fun1 = luaEditorMdiForm.OrignalLuaText;
                luaEditorMdiForm.ShowDialog();
                string fun2 = luaEditorMdiForm.OrignalLuaText;
                string func = string.Empty;
                // If the script text is unchanged after the modal editor closes and the stub was
                // generated in this call, nothing is written back; otherwise the editor's function
                // name becomes the control's binding.
                if (fun1 == fun2)
                {
                    if (bExecluteLuaChanged)
                    {
                        func = "";
                    }
                    else
                        func = luaEditorMdiForm.OriganlFunctionName;
                }
                else
                    func = luaEditorMdiForm.OriganlFunctionName;

                if (!string.IsNullOrEmpty(func))
                {
                    focusedControl.Control.ExecuteLua = func;
                    RaisePropertyChanged(focusedControl.Control);
                }
            }
            else if (e.ClickedItem == toolStripGetUriString)
            {
                if (focusedControl.Control == null)
                {
                    return;
                }
                // The URI is the prefix followed directly by the control name, with no separator
                // added, and both must be non-empty.
                if(this.ldUriString==null || this.ldUriString.Length==0)
                {
                    MessageBox.Show("无法明确面板的引用， 无法得到控件的路径", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                string name = this.focusedControl.Control.Name;
                if (name == null || name.Length==0)
                {
                    MessageBox.Show("控件没有指定名称， 请先指定控件名", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                string ldUri = ldUriString + name;
                OpenLDGenUriStringDialog(ldUri);
            }
            Invalidate();
        }

        /// <summary>
        /// When the arguments carry the editor, its function name becomes the focused control's
        /// binding. LuaChanged is forwarded for any arguments.
        /// </summary>
        private void luaEditorMdiForm_SaveChange(object sender, EventArgs e)
        {
            if (e != null && e is SaveChangeEventArgs)
            {
                LuaMainForm menu = (LuaMainForm)((SaveChangeEventArgs)e).Obj4Args;
                string func = menu.OriganlFunctionName;
                focusedControl.Control.ExecuteLua = func;
                RaisePropertyChanged(focusedControl.Control);
            }

            if (LuaChanged != null)
            {
                LuaChanged(sender, e);
            }
        }

        /// <summary>
        /// One non-modal dialog is reused; a new one is created only after the previous one has
        /// been disposed.
        /// </summary>
        private GenLDUriStringDialog m_GenLDUriStringDialog;
        public void OpenLDGenUriStringDialog(string LDUri)
        {
            if (m_GenLDUriStringDialog == null || m_GenLDUriStringDialog.IsDisposed)
            {
                m_GenLDUriStringDialog = new GenLDUriStringDialog();
                m_GenLDUriStringDialog.Show();
            }
            else
            {
                m_GenLDUriStringDialog.Activate();
            }
            m_GenLDUriStringDialog.SetLDUri(LDUri);
        }

        /// <summary>
        /// Marks each selected control and its linked control Delete, reports each of them once
        /// through ControlDeleted, and clears selection and focus. UIChanged and the repaint happen
        /// even when nothing was selected.
        /// </summary>
        public void DeleteControl()
        {
            if (selectedControls.Count > 0)
            {
                DesignControlCollection collection = new DesignControlCollection();
                foreach (DesignControlEx item in selectedControls)
                {
                    if (!collection.Contains(item.Control))
                    {
                        collection.Add(item.Control);
                    }
                    item.Control.ControlState = ControlStates.Delete;
                    if (item.Control.RelationControl != null)
                    {
                        if (!collection.Contains(item.Control.RelationControl))
                        {
                            collection.Add(item.Control.RelationControl);
                            item.Control.RelationControl.ControlState = ControlStates.Delete;
                        }
                    }
                }
                if (ControlDeleted != null)
                {
                    ControlDeleted(collection);
                }
                selectedControls.Clear();
                this.SetFocusedControl(null);
            }

            if (this.UIChanged != null)
            {
                this.UIChanged();
            }

            Invalidate();
        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            if (selectedControls.Count > 0)
            {
                // The arrows that move the selection are the board's own keys: they don't go on to move the focus away.
                e.IsInputKey = e.KeyData >= Keys.Left && e.KeyData <= Keys.Down;
                // KeyData includes modifiers, so Shift+Left or Ctrl+Delete match no case and go to
                // the base handler. Each arrow moves by one pixel, and the early returns skip the
                // base call.
                switch (e.KeyData)
                {
                    case Keys.Left:
                        changeControlLocation(new Point(-1, 0));
                        return;

                    case Keys.Right:
                        changeControlLocation(new Point(1, 0));
                        return;

                    case Keys.Up:
                        changeControlLocation(new Point(0, -1));
                        return;

                    case Keys.Down:
                        changeControlLocation(new Point(0, 1));
                        return;

                    case Keys.Delete:
                        DeleteControl();
                        return;
                }
            }
            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// Shifts each selected control by the offset, records the change as a Location command,
        /// and raises the composite.
        /// </summary>
        private void changeControlLocation(Point offSet)
        {
            if (selectedControls.Count > 0)
            {
                compositePropertyChangedCommand = new BaseCompositeCommand();
                foreach (DesignControlEx selectedControl in selectedControls)
                {
                    bool isParentInSelectedControl = false;
                    // A control whose Parent is also selected is skipped, so only the outermost
                    // selected controls get a command.
                    if (selectedControl.Control.Parent != null)
                    {
                        foreach (DesignControlEx parentControl in selectedControls)
                        {
                            if (selectedControl.Control.Parent == parentControl.Control)
                            {
                                isParentInSelectedControl = true;
                                break;
                            }
                        }
                        if (isParentInSelectedControl) continue;
                    }

                    DesignPropertyChangedCommand command = new DesignPropertyChangedCommand();
                    command.TargetObjects.Add(selectedControl.Control);
                    command.PropertyName = "Location";
                    Point point = selectedControl.Control.Location;
                    command.OldValue = point;
                    point.Offset(offSet);
                    selectedControl.Control.Location = point;
                    command.NewValue = selectedControl.Control.Location;

                    this.compositePropertyChangedCommand.CommandList.Add(command);
                }
                if (ControlPropertyChanged != null)
                {
                    ControlPropertyChanged(compositePropertyChangedCommand);
                }

                // Listeners showing the focused control are refreshed even when that control
                // itself was skipped.
                RaisePropertyChanged(focusedControl.Control);
                focusedControl.Flush();
                Invalidate();
            }
        }

        /// <summary>
        /// Rebuilds a container's children from names. All current children are detached first;
        /// then a group box takes controls whose GroupBoxName equals its Value, and a panel takes
        /// controls whose PanelName equals its Name. Linked labels join only if they carry the name
        /// themselves, and other control types are just emptied.
        /// </summary>
        public void SetControlChild(DesignControl designControl)
        {
            foreach (DesignControl designControlChild in designControl.Controls)
            {
                designControlChild.Parent = null;
            }
            designControl.Controls.Clear();
            if (designControl is DesignGroupBox)
            {
                foreach (DesignControl control in allControls)
                {
                    if (control.Equals(designControl))               
                    {
                        continue;
                    }
                    if (control.GroupBoxName != null && control.GroupBoxName.Equals(((DesignGroupBox)designControl).Value))
                    {
                        control.Parent = designControl ;
                        designControl.Controls.Add(control);
                    }
                }
            }
            else if (designControl is DesignPanel)
            {
                foreach (DesignControl control in allControls)
                {
                    if (control.Equals(designControl))
                    {
                        continue;
                    }
                    if (control.PanelName != null && control.PanelName.Equals(((DesignPanel)designControl).Name))
                    {
                        control.Parent = designControl;
                        designControl.Controls.Add(control);
                    }
                }
            }
        }

        #endregion 内部工具

        #region 字段
        /// <summary>
        /// Logger shared by all instances; IsSerializable writes to it.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// new Color() equals Color.Empty, which keeps the gradient off until both colours are
        /// assigned.
        /// </summary>
        public Color backBeginColor = new Color();
        public Color backEndColor = new Color();
        /// <summary>
        /// An angle of 0 gives a left-to-right gradient in LinearGradientBrush.
        /// </summary>
        public float backColorAngle;
        /// <summary>
        /// Off by default, so hidden controls are neither drawn nor selectable until it is turned
        /// on.
        /// </summary>
        private bool showHidedControl;
        /// <summary>
        /// Replaced at the start of each drag end, arrow move or paste, and then handed to
        /// ControlPropertyChanged.
        /// </summary>
        private BaseCompositeCommand compositePropertyChangedCommand;

        #endregion 字段
    }
}
