/*
 * Computes the selection geometry for a control on the design surface. It builds an inner
 * rectangle equal to the control's bounds, an outer rectangle widened by BOUND, edge strips,
 * corner squares and a set of paint rectangles (a frame plus small handles). The shape follows the
 * wrapped DesignControl's SizeStyle; a plain WinForms control is laid out as Unlimited. The
 * geometry is a snapshot: the constructors, the two property setters and Flush recompute it, and a
 * later change to the control's bounds goes unseen until one of them runs. Paint then draws the
 * frame and handles for a ControlState, ClickTest maps a point to a region, and equality follows
 * the wrapped DesignControl.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Design {
    /// <summary>
    /// <para>完成控件的尺寸锁定处理</para>
    /// <para><seealso cref="DesignControl.SizeStyle"/></para>
    /// </summary>
    [Serializable]
    public class DesignControlEx {

        /// <summary>
        /// 控件绘制的步长
        /// </summary>
        private const int BOUND = 7;

        /// <summary>
        /// 整个控件的实际内部区域
        /// </summary>
        private Rectangle innerRange = new Rectangle();

        /// <summary>
        /// 整个控件的实际外部区域
        /// </summary>
        private Rectangle outerRange = new Rectangle();

        /// <summary>
        /// 绘制区域
        /// </summary>
        private Rectangle[] paintRectangles;

        /// <summary>
        /// 左侧边缘区域
        /// </summary>
        private Rectangle lRange = new Rectangle();

        /// <summary>
        /// 右侧边缘区域
        /// </summary>
        private Rectangle rRange = new Rectangle();

        /// <summary>
        /// 顶部边缘区域
        /// </summary>
        private Rectangle tRange = new Rectangle();

        /// <summary>
        /// 底部边缘区域
        /// </summary>
        private Rectangle bRange = new Rectangle();

        /// <summary>
        /// 左上角边缘区域
        /// </summary>
        private Rectangle ltCorner = new Rectangle();

        /// <summary>
        /// 右上角边缘区域
        /// </summary>
        private Rectangle rtCorner = new Rectangle();

        /// <summary>
        /// 左下角边缘区域
        /// </summary>
        private Rectangle lbCorner = new Rectangle();

        /// <summary>
        /// 右下脚边缘区域
        /// </summary>
        private Rectangle rbCorner = new Rectangle();

        /// <summary>
        /// 系统控件
        /// </summary>
        private Control sysControl;

        /// <summary>
        /// 与该代理控件有关联的DTS控件
        /// </summary>
        private DesignControl relateControl;

        /// <summary>
        /// <para>默认构造函数</para>
        /// <para>构筑一个空的代理控件</para>
        /// </summary>
        public DesignControlEx() { }

        /// <summary>
        /// <para>构造函数</para>
        /// <para>根据指定的DTS控件实例化一个新的代理控件</para>
        /// </summary>
        /// <param name="control">DTS控件实例</param>
        public DesignControlEx(DesignControl control) {
            // Recomputes the geometry at once, so a proxy built this way is ready for Paint and
            // ClickTest.
            this.relateControl = control;
            ResetControl();
        }

        /// <summary>
        /// <para>构造函数</para>
        /// <para>根据指定的系统控件实例化一个新的代理控件</para>
        /// </summary>
        /// <param name="control">系统控件</param>
        public DesignControlEx(System.Windows.Forms.Control control) {
            // Only the system control is set here, and its layout always goes through the
            // Unlimited path.
            this.sysControl = control;
            ResetSysControl();
        }

        /// <summary>
        /// 设置或者获取经过该系统控件代理的控件
        /// </summary>
        public System.Windows.Forms.Control SysControl {
            set {
                // The recompute below runs even when the same control is assigned again, so
                // reassigning it refreshes the geometry after its bounds have moved.
                if (this.sysControl != value) {
                    this.sysControl = value;
                }
                ResetSysControl();
            }
            get {
                return this.sysControl;
            }
        }

        /// <summary>
        /// 设置或者获取经过该控件代理的控件
        /// </summary>
        public DesignControl Control { 
            set {
                if (this.relateControl != value) {
                    this.relateControl = value;
                }
                // Runs on every assignment, including the same control or null; null clears all
                // rectangles.
                ResetControl();
            }
            get { 
                return relateControl; 
            }
        }

        /// <summary>
        /// 刷新该代理控件
        /// </summary>
        public void Flush() {
            // Goes through the Unlimited layout whatever the wrapped control's SizeStyle is, so
            // after Flush a fixed-size control also gets the full set of strips and corners.
            ResetSysControl();
            return;
        }

        /// <summary>
        /// 设置系统控件相关属性
        /// </summary>
        private void ResetSysControl() {
            // Unlimited layout reads the wrapped DesignControl first and falls back to the system
            // control.
            ResetControl_Unlimited();
            return;
        }

        /// <summary>
        /// 设置控件相关属性
        /// </summary>
        private void ResetControl() {
            if (this.relateControl == null) {
                ResetControl_Null();
                return;
            }
            // There is no case for any other SizeStyle value, so such a value leaves the previous
            // geometry in place.
            switch (this.relateControl.SizeStyle) {
                case SizeStyle.Unlimited:
                    ResetControl_Unlimited();
                    break;

                case SizeStyle.FixedHeight:
                    ResetControl_FixedHeight();
                    break;

                case SizeStyle.FixedWidth:
                    ResetControl_FixedWidth();
                    break;

                case SizeStyle.AutoSize:
                    ResetControl_AutoSize();
                    break;
            }
            return;
        }

        /// <summary>
        /// 当前无关联控件时，设置为默认属性
        /// </summary>
        private void ResetControl_Null() {
            // Empty rectangles never contain a point, so ClickTest cannot match any strip or
            // corner.
            this.innerRange = Rectangle.Empty;
            this.outerRange = Rectangle.Empty;
            this.lRange = Rectangle.Empty;
            this.rRange = Rectangle.Empty;
            this.tRange = Rectangle.Empty;
            this.bRange = Rectangle.Empty;
            this.ltCorner = Rectangle.Empty;
            this.rtCorner = Rectangle.Empty;
            this.lbCorner = Rectangle.Empty;
            this.rbCorner = Rectangle.Empty;
            // A zero-length array makes Paint return before drawing anything.
            this.paintRectangles = new Rectangle[0];
            return;
        }

        /// <summary>
        /// <para>设置系统控件或者排除了SizeStyle后的下控件属性</para>
        /// <para>尺寸内外部区域等的相关属性</para>
        /// <para>作用：</para>
        /// <para>    1.对齐线的绘制</para>
        /// <para>    2.由鼠标点击点返回所在区域</para>
        /// </summary>
        private void ResetControl_Unlimited() {
            // The DesignControl wins when both are set; when neither is set, inner and outer keep
            // their previous values.
            if (this.relateControl != null) {
                this.innerRange = this.relateControl.Bounds;
                this.outerRange = this.relateControl.Bounds;
            } else if (this.sysControl != null) {
                this.innerRange = this.sysControl.Bounds;
                this.outerRange = this.sysControl.Bounds;
            }
            // Widens the outer rectangle by 7 on every side; for bounds (10,20,100,50) the outer
            // rectangle becomes (3,13,114,64).
            this.outerRange.Inflate(BOUND, BOUND);

            // Each strip is 7 pixels deep, lies just outside one side and spans only that side's
            // length; with the example bounds, lRange is (3,20,7,50) and bRange is (10,70,100,7).
            this.lRange = new Rectangle(this.outerRange.Left, this.innerRange.Top, BOUND, this.innerRange.Height);
            this.rRange = new Rectangle(this.innerRange.Right, this.innerRange.Top, BOUND, this.innerRange.Height);
            this.tRange = new Rectangle(this.innerRange.Left, this.outerRange.Top, this.innerRange.Width, BOUND);
            this.bRange = new Rectangle(this.innerRange.Left, this.innerRange.Bottom, this.innerRange.Width, BOUND);

            // The corners fill the 7 by 7 gaps the strips leave; for example ltCorner is
            // (3,13,7,7) and rbCorner is (110,70,7,7).
            this.ltCorner = new Rectangle(this.outerRange.Left, this.outerRange.Top, BOUND, BOUND);
            this.rtCorner = new Rectangle(this.innerRange.Right, this.outerRange.Top, BOUND, BOUND);
            this.lbCorner = new Rectangle(this.outerRange.Left, this.innerRange.Bottom, BOUND, BOUND);
            this.rbCorner = new Rectangle(this.innerRange.Right, this.innerRange.Bottom, BOUND, BOUND);

            // Nine slots hold the frame, four corner handles and up to four midpoint handles. Each
            // dimension of 12 or less drops one pair of midpoints, so a 10 by 10 control gets 5
            // slots.
            int ptSize = 9;
            if (this.relateControl != null) {
                if (this.innerRange.Height <= BOUND + 5) {
                    ptSize -= 2;
                }
                if (this.innerRange.Width <= BOUND + 5) {
                    ptSize -= 2;
                }
            }
            this.paintRectangles = new Rectangle[ptSize];

            Rectangle pr = this.innerRange;
            // 7 - 7/2 is 4 in integer math, which puts the frame inside the 7-pixel margin:
            // (10,20,100,50) becomes (6,16,108,58).
            pr.Inflate(BOUND - BOUND / 2, BOUND - BOUND / 2);
            // GDI+ DrawRectangle covers width+1 by height+1 pixels, so shrinking by one keeps the
            // drawn outline at the intended size; the same adjustment is made for each handle
            // below.
            pr.Width -= 1;
            pr.Height -= 1;
            this.paintRectangles[0] = pr;

            // Each corner square becomes a 6 by 6 handle, which draws as 7 by 7 pixels.
            pr = this.ltCorner;
            pr.Width -= 1;
            pr.Height -= 1;
            this.paintRectangles[1] = pr;
            pr = this.rtCorner;
            pr.Width -= 1;
            pr.Height -= 1;
            this.paintRectangles[2] = pr;
            pr = this.lbCorner;
            pr.Width -= 1;
            pr.Height -= 1;
            this.paintRectangles[3] = pr;
            pr = this.rbCorner;
            pr.Width -= 1;
            pr.Height -= 1;
            this.paintRectangles[4] = pr;

            if (this.relateControl != null) {
                // i starts at the last corner slot, so the midpoints fill slots 5 upward. If the
                // width pair is skipped, the height pair lands in 5 and 6, which matches the
                // smaller array size chosen above.
                int i = 4;
                if (this.innerRange.Width > BOUND + 5) {
                    pr = this.paintRectangles[1];
                    // The top and bottom midpoints take the average X of the two corner handles:
                    // (3+110)/2 gives 56.
                    pr.X = (this.paintRectangles[1].X + this.paintRectangles[2].X) / 2;
                    this.paintRectangles[++i] = pr;

                    pr = this.paintRectangles[3];
                    pr.X = (this.paintRectangles[3].X + this.paintRectangles[4].X) / 2;
                    this.paintRectangles[++i] = pr;
                }
                if (this.innerRange.Height > BOUND + 5) {
                    pr = this.paintRectangles[1];
                    // The side midpoints take the average Y of the top and bottom corner handles,
                    // centring them vertically.
                    pr.Y = (this.paintRectangles[1].Y + this.paintRectangles[3].Y) / 2;
                    this.paintRectangles[++i] = pr;

                    pr = this.paintRectangles[2];
                    pr.Y = (this.paintRectangles[2].Y + this.paintRectangles[4].Y) / 2;
                    this.paintRectangles[++i] = pr;
                }
            }

            return;
        }

        /// <summary>
        /// <para>设置关联DTS控件属性</para>
        /// <para>尺寸内外部区域等的相关属性</para>
        /// <para>作用：</para>
        /// <para>    1.对齐线的绘制</para>
        /// <para>    2.由鼠标点击点返回所在区域</para>
        /// </summary>
        private void ResetControl_FixedHeight() {
            this.innerRange = this.relateControl.Bounds;
            this.outerRange = this.relateControl.Bounds;
            // Widens the outer rectangle horizontally only, so the only regions are the left and
            // right strips; the top, bottom and corners are left empty.
            this.outerRange.Inflate(BOUND, 0);

            this.lRange = new Rectangle(this.outerRange.Left, this.innerRange.Top, BOUND, this.innerRange.Height);
            this.rRange = new Rectangle(this.innerRange.Right, this.innerRange.Top, BOUND, this.innerRange.Height);
            this.tRange = Rectangle.Empty;
            this.bRange = Rectangle.Empty;

            this.ltCorner = Rectangle.Empty;
            this.rtCorner = Rectangle.Empty;
            this.lbCorner = Rectangle.Empty;
            this.rbCorner = Rectangle.Empty;

            // Holds the frame plus one handle on each side.
            this.paintRectangles = new Rectangle[3];
            Rectangle pr = this.innerRange;
            pr.Inflate(BOUND - BOUND / 2, BOUND - BOUND / 2);
            pr.Width -= 1;
            pr.Height -= 1;
            this.paintRectangles[0] = pr;

            // Centres a 7-pixel handle vertically: a top of 20 and a bottom of 70 give (20+70-7)/2
            // = 41.
            int y = (this.innerRange.Top + this.innerRange.Bottom - BOUND) / 2;
            pr = new Rectangle(this.outerRange.Left, y, BOUND - 1, BOUND - 1);
            this.paintRectangles[1] = pr;
            pr = new Rectangle(this.innerRange.Right, y, BOUND - 1, BOUND - 1);
            this.paintRectangles[2] = pr;
            return;
        }

        /// <summary>
        /// <para>设置关联DTS控件属性</para>
        /// <para>尺寸内外部区域等的相关属性</para>
        /// <para>作用：</para>
        /// <para>    1.对齐线的绘制</para>
        /// <para>    2.由鼠标点击点返回所在区域</para>
        /// </summary>
        private void ResetControl_FixedWidth() {
            this.innerRange = this.relateControl.Bounds;
            this.outerRange = this.relateControl.Bounds;
            // Widens the outer rectangle vertically only, so the top and bottom strips are the
            // only regions.
            this.outerRange.Inflate(0, BOUND);

            this.lRange = Rectangle.Empty;
            this.rRange = Rectangle.Empty;
            this.tRange = new Rectangle(this.innerRange.Left, this.outerRange.Top, this.innerRange.Width, BOUND);
            this.bRange = new Rectangle(this.innerRange.Left, this.innerRange.Bottom, this.innerRange.Width, BOUND);

            this.ltCorner = Rectangle.Empty;
            this.rtCorner = Rectangle.Empty;
            this.lbCorner = Rectangle.Empty;
            this.rbCorner = Rectangle.Empty;

            this.paintRectangles = new Rectangle[3];
            Rectangle pr = this.innerRange;
            pr.Inflate(BOUND - BOUND / 2, BOUND - BOUND / 2);
            pr.Width -= 1;
            pr.Height -= 1;
            this.paintRectangles[0] = pr;

            // Centres a handle horizontally: a left of 10 and a right of 110 give (10+110-7)/2 =
            // 56.
            int x = (this.innerRange.Left + this.innerRange.Right - BOUND) / 2;
            pr = new Rectangle(x, this.outerRange.Top, BOUND - 1, BOUND - 1);
            this.paintRectangles[1] = pr;
            pr = new Rectangle(x, this.innerRange.Bottom, BOUND - 1, BOUND - 1);
            this.paintRectangles[2] = pr;
            return;
        }

        /// <summary>
        /// <para>设置关联DTS控件属性</para>
        /// <para>尺寸内外部区域等的相关属性</para>
        /// <para>作用：</para>
        /// <para>    1.对齐线的绘制</para>
        /// <para>    2.由鼠标点击点返回所在区域</para>
        /// </summary>
        private void ResetControl_AutoSize() {
            this.innerRange = this.relateControl.Bounds;
            // The outer rectangle is not widened, so ClickTest reports any point outside the
            // control as Outer.
            this.outerRange = this.relateControl.Bounds;

            this.lRange = Rectangle.Empty;
            this.rRange = Rectangle.Empty;
            this.tRange = Rectangle.Empty;
            this.bRange = Rectangle.Empty;

            this.ltCorner = Rectangle.Empty;
            this.rtCorner = Rectangle.Empty;
            this.lbCorner = Rectangle.Empty;
            this.rbCorner = Rectangle.Empty;

            this.paintRectangles = new Rectangle[2];
            Rectangle pr = this.innerRange;
            pr.Inflate(BOUND - BOUND / 2, BOUND - BOUND / 2);
            pr.Width -= 1;
            pr.Height -= 1;
            this.paintRectangles[0] = pr;
            // The single handle sits diagonally above and to the left of the top-left corner:
            // bounds at (10,20) give a handle at (3,13), 6 by 6.
            pr = this.innerRange;
            pr.Offset(-BOUND, -BOUND);
            pr.Width = BOUND - 1;
            pr.Height = BOUND - 1;
            this.paintRectangles[1] = pr;
            return;
        }

        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="state">要绘制的状态</param>
        public void Paint(Graphics g, ControlState state) {
            // True after a null reset; the states below assume that slot 0 holds the frame.
            if (this.paintRectangles.Length < 1) {
                return;
            }
            // Normal draws nothing, and any other state is ignored.
            switch (state) {
                case ControlState.Focused:
                    Paint_Focused(g);
                    break;
                case ControlState.Selected:
                    Paint_Selected(g);
                    break;
                case ControlState.Moving:
                    Paint_Moving(g);
                    break;
                case ControlState.Normal:
                    Paint_Normal(g);
                    break;
            }
            return;
        }

        /// <summary>
        /// 绘制成焦点控件时的状态
        /// </summary>
        /// <param name="g">绘制位置的绘图区域</param>
        private void Paint_Focused(Graphics g) {
            // In the focused state the handles are filled with the window colour, so they look
            // hollow against the dotted frame.
            Pen pen = new Pen(SystemColors.WindowText);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            Brush brush = new SolidBrush(SystemColors.Window);
            try {
                g.DrawRectangle(pen, this.paintRectangles[0]);
                for (int i = 1, c = this.paintRectangles.Length; i < c; ++i) {
                    // The fills come before the outlines so that the outlines are not painted
                    // over.
                    g.FillRectangle(brush, this.paintRectangles[i]);
                }
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                for (int i = 1, c = this.paintRectangles.Length; i < c; ++i) {
                    g.DrawRectangle(pen, this.paintRectangles[i]);
                }
            } finally {
                pen.Dispose();
                brush.Dispose();
            }
            return;
        }

        /// <summary>
        /// 绘制成选择控件时的状态
        /// </summary>
        /// <param name="g">绘制位置的绘图区域</param>
        private void Paint_Selected(Graphics g) {
            Pen pen = new Pen(SystemColors.WindowText);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            // In the selected state the handles are filled with the text colour, so they look
            // solid, unlike in the focused state.
            Brush brush = new SolidBrush(SystemColors.WindowText);
            try {
                g.DrawRectangle(pen, this.paintRectangles[0]);
                for (int i = 1, c = this.paintRectangles.Length; i < c; ++i) {
                    g.FillRectangle(brush, this.paintRectangles[i]);
                }
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                for (int i = 1, c = this.paintRectangles.Length; i < c; ++i) {
                    g.DrawRectangle(pen, this.paintRectangles[i]);
                }
            } finally {
                pen.Dispose();
                brush.Dispose();
            }
            return;
        }

        /// <summary>
        /// 绘制成移动控件时的状态
        /// </summary>
        /// <param name="g">绘制位置的绘图区域</param>
        private void Paint_Moving(Graphics g) {
            // A 2-pixel solid line on the control's own bounds, with no frame or handles, marks a
            // control being dragged.
            Pen pen = new Pen(SystemColors.WindowText, 2);
            try {
                g.DrawRectangle(pen, this.innerRange);
            } finally {
                pen.Dispose();
            }
            return;
        }

        /// <summary>
        /// 绘制控件为正常状态时的操作
        /// </summary>
        /// <param name="g">绘制位置的绘图区域</param>
        private void Paint_Normal(Graphics g) { 
        }

        /// <summary>
        /// 根据鼠标左键点击位置，测试该点所在的控件区域
        /// </summary>
        /// <param name="x">x坐标</param>
        /// <param name="y">y坐标</param>
        /// <returns>点击测试结果</returns>
        public ClickPosition ClickTest(int x, int y) {
            return ClickTest(new Point(x, y));
        }

        /// <summary>
        /// 根据鼠标左键点击位置，测试该点所在的控件区域
        /// </summary>
        /// <param name="point">点击位置</param>
        /// <returns>点击测试结果</returns>
        public ClickPosition ClickTest(Point point) {
            // Inner is tested first, so a point on the control is never read as an edge.
            if (innerRange.Contains(point)) {
                return ClickPosition.Inner;
            }
            if (!outerRange.Contains(point)) {
                return ClickPosition.Outer;
            }
            // An AutoSize control has no edges or corners; any point outside it counts as Outer.
            if (Control.SizeStyle == SizeStyle.AutoSize) {
                return ClickPosition.Outer;
            }
            // For Unlimited, the edge strips and the corners do not overlap, so the order of these
            // tests only matters for speed. For FixedHeight and FixedWidth, the empty strips never
            // match.
            if (lRange.Contains(point)) {
                return ClickPosition.Left;
            }
            if (rRange.Contains(point)) {
                return ClickPosition.Right;
            }
            if (tRange.Contains(point)) {
                return ClickPosition.Top;
            }
            if (bRange.Contains(point)) {
                return ClickPosition.Bottom;
            }
            // Corners resize only Unlimited controls; for a fixed-size control, a point in the
            // margin beside a corner counts as Outer.
            if (Control.SizeStyle != SizeStyle.Unlimited) {
                return ClickPosition.Outer;
            }
            // Example with bounds (10,20,100,50): point (5,15) is in no strip, because lRange
            // starts at y 20, but it is inside ltCorner, so the result is LTCorner.
            if (ltCorner.Contains(point)) {
                return ClickPosition.LTCorner;
            }
            if (rtCorner.Contains(point)) {
                return ClickPosition.RTCorner;
            }
            if (lbCorner.Contains(point)) {
                return ClickPosition.LBCorner;
            }
            if (rbCorner.Contains(point)) {
                return ClickPosition.RBCorner;
            }
            return ClickPosition.Outer;
        }

        #region Overwrites

        /// <summary>
        /// 测试两个实例是否相等
        /// </summary>
        /// <param name="obj">比较对象</param>
        /// <returns>相等测试结果</returns>
        public override bool Equals(object obj) {
            DesignControlEx ctrlEx = obj as DesignControlEx;
            if (ctrlEx == null) {
                return false;
            }
            // Two proxies are equal when they wrap equal DesignControls, whatever their computed
            // geometry.
            return this.Control.Equals(ctrlEx.Control);
        }

        /// <summary>
        /// 测试两个实例是否相等
        /// </summary>
        /// <returns>实例的HashCode</returns>
        public override int GetHashCode() {
            // The hash comes from the same wrapped control, so it stays consistent with Equals.
            return this.Control.GetHashCode();
        }

        #endregion

    }

}
