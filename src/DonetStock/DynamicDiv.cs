/*
 * Keeps a movable, resizable titled panel that lives on a ChartGraph, stored as a top-left point
 * pOne and a bottom-right point pTwo in the ChartGraph's coordinates. ClickStatus turns a mouse
 * point into a hit code (close button, corner, edge, title, body or -1), GetCursor maps that code
 * to a cursor, and EndMove applies a drag for the code held in MoveStatus using the drag-start
 * snapshot in SPOne, SPTwo and BMoveP. DrawDiv paints the frame, title bar and close box in the
 * panel's own coordinates, and DrawDivToImage adds the child BaseCtrl items on top. TitleHeight
 * measures text on the ChartGraph, so every member that uses it needs cg set first, normally
 * through Show.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace DonetStock
{
    /// <summary>
    /// 动态增加的区块
    /// </summary>
    public class DynamicDiv
    {
        #region 属性
        /// 边框颜色
        private Color border_Color = Color.White;
        /// 背景色
        private Color bgColor = Color.Yellow;
        /// 标题背景色
        private Color titleBgColor = Color.White;
        /// 是否显示
        private bool visible = true;
        /// 标题
        private string title = string.Empty;
        /// 标题颜色
        private Color titleColor = Color.White;
        /// 标题字体
        private Font titleFont = new Font(CommonMethod.GetDefaultFontFamily(), 9);
        /// 上次点击坐标
        private Point lastClickMp = new Point();
        /// 图像的放大值
        private Font scaleFont = new Font(CommonMethod.GetDefaultFontFamily(), 9);
        /// 该区块在父容器中的层级（等于-1时锁定在最底层，<-1时不可见）
        private int zOrder = -1;
        /// 开始拖动时的P1
        private Point sPOne = new Point();
        /// 开始拖动时的P2
        private Point sPTwo = new Point();
        /// 开始拖动时的鼠标坐标
        private Point bMoveP = new Point();
        /// 为1则不能拖动
        private int moveStatus = -1;
        // 比较器
        #region 顺序比较
        public class JettonOrderCompare : IComparer<DynamicDiv>
        {
            /// <summary>
            /// Orders panels by ascending zOrder, so sorting puts the -1 and lower entries first;
            /// as a nested class it may read the private field directly.
            /// </summary>
            public int Compare(DynamicDiv x, DynamicDiv y)
            {
                return x.zOrder.CompareTo(y.zOrder);
            }
        }
        #endregion
        #endregion

        #region 共享坐标
        /// <summary>
        /// 左上坐标
        /// </summary>
        private Point pOne;

        /// <summary>
        /// 右下坐标
        /// </summary>
        private Point pTwo;
        #endregion
        #region 共享输入输出

        #region 属性输入输出
        /// <summary>
        /// Setting Location moves only pOne while pTwo stays put, so the size changes by the same
        /// offset instead of the whole panel shifting.
        /// </summary>
        public Point Location
        {
            get { return pOne; }
            set { POne = value; }
        }
        /// <summary>
        /// 左上坐标
        /// </summary>
        public Point POne
        {
            get { return pOne; }
            set { pOne = value; }
        }

        /// <summary>
        /// 右下坐标
        /// </summary>
        public Point PTwo
        {
            get { return pTwo; }
            set { pTwo = value; }
        }

        /// <summary>
        /// 大小
        /// </summary>
        public Size Size
        {
            // Width and height are plain differences of the corners and turn negative if pTwo lies
            // left of or above pOne.
            get
            {
                return new Size(pTwo.X - pOne.X, pTwo.Y - pOne.Y);
            }
            // Keeps pOne fixed and moves pTwo: with pOne at (10,20), a size of 100x50 gives pTwo
            // (110,70).
            set
            {
                pTwo = new Point(pOne.X + value.Width, pOne.Y + value.Height);
            }
        }
        #endregion
        #region get属性输入输出
        /// <summary>
        /// 显示区域
        /// </summary>
        public RectangleF DisplayRectangle
        {
            // Body area below the title bar, in the panel's local coordinates with the origin at
            // its top-left, not in ChartGraph coordinates.
            get
            {
                return new RectangleF(0, TitleHeight, Size.Width, Size.Height - TitleHeight);
            }
        }

        /// <summary>
        /// 边框颜色
        /// </summary>
        public Color Border_Color
        {
            get { return border_Color; }
            set { border_Color = value; }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        public Color BgColor
        {
            get { return bgColor; }
            set { bgColor = value; }
        }

        /// <summary>
        /// 标题背景色
        /// </summary>
        public Color TitleBgColor
        {
            get { return titleBgColor; }
            set { titleBgColor = value; }
        }

        /// <summary>
        /// 是否显示
        /// </summary>
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// 标题颜色
        /// </summary>
        public Color TitleColor
        {
            get { return titleColor; }
            set { titleColor = value; }
        }

        /// <summary>
        /// 标题字体
        /// </summary>
        public Font TitleFont
        {
            get { return titleFont; }
            set { titleFont = value; }
        }

        /// <summary>
        /// ChartGraph
        /// </summary>
        public ChartGraph Cg
        {
            get { return cg; }
            set { cg = value; }
        }
        /// <summary>
        /// Host surface, set by Show or Cg; TitleHeight, CloseButton and the title drag in EndMove
        /// all read it.
        /// </summary>
        private ChartGraph cg;

        /// <summary>
        /// 上次点击坐标
        /// </summary>
        public Point LastClickMp
        {
            get { return lastClickMp; }
            set { lastClickMp = value; }
        }

        /// <summary>
        /// 标题高度
        /// </summary>
        public float TitleHeight
        {
            // Height of one line of titleFont plus 4 pixels of padding, so a measured height of 14
            // gives 18. Each read creates and disposes a Graphics from cg, and DrawDiv and
            // ClickStatus read it several times per call.
            get
            {
                using (Graphics g = cg.CreateGraphics())
                {
                    return g.MeasureString(" ", titleFont).Height + 4;
                }
            }
        }

        /// <summary>
        /// 图像的放大倍数
        /// </summary>
        public Font ScaleFont
        {
            get { return scaleFont; }
            set { scaleFont = value; }
        }

        /// <summary>
        /// 关闭按钮的范围,以总区块为参考坐标
        /// </summary>
        public RectangleF CloseButton
        {
            // Given in ChartGraph coordinates: a square of side TitleHeight - 4, placed 2 pixels
            // below the top and TitleHeight + 2 pixels left of the right edge. With Location
            // (100,50), size 200x120 and TitleHeight 18 it is at (280,52), sized 14x14.
            get
            {
                Rectangle loc = new Rectangle(Location, Size);
                return new RectangleF(loc.Right - TitleHeight - 2, loc.Top + 2, TitleHeight - 4, TitleHeight - 4);
            }
        }

        /// <summary>
        /// 该区块在父容器中的层级（等于-1时锁定在最底层，<-1时不可见）
        /// </summary>
        public int ZOrder
        {
            get { return zOrder; }
            set { zOrder = value; }
        }

        /// <summary>
        /// 根据不同的返回值，更改鼠标样式
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public Cursor GetCursor(int status)
        {
            // The codes are those returned by ClickStatus; 11 (inside the body) and -1 fall
            // through to the default arrow.
            switch (status)
            {
                case 1://关闭按钮范围内
                    return Cursors.Hand;
                case 2://左上角
                case 5://右下角
                    return Cursors.SizeNWSE;
                case 3://右上角
                case 4://左下角
                    return Cursors.SizeNESW;
                case 6://左侧
                case 7://右侧
                    return Cursors.SizeWE;
                case 8://上侧
                case 9://下侧
                    return Cursors.SizeNS;
                case 10://标题
                    return Cursors.Hand;
                default:
                    return System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// 开始拖动时的P1
        /// </summary>
        public Point SPOne
        {
            // SPOne, SPTwo and BMoveP form the snapshot that EndMove's title drag adds the mouse
            // offset to, so they have to be filled before EndMove runs with code 10.
            get { return sPOne; }
            set { sPOne = value; }
        }

        /// <summary>
        /// 开始拖动时的P2
        /// </summary>
        public Point SPTwo
        {
            get { return sPTwo; }
            set { sPTwo = value; }
        }

        /// <summary>
        /// 开始拖动时的鼠标坐标
        /// </summary>
        public Point BMoveP
        {
            get { return bMoveP; }
            set { bMoveP = value; }
        }

        /// <summary>
        /// 为1则不能拖动
        /// </summary>
        public int MoveStatus
        {
            // EndMove reads this as a ClickStatus code to choose which corners to move.
            get { return moveStatus; }
            set { moveStatus = value; }
        }
        #endregion
        #region set属性输入输出
        /// <summary>
        /// 停止拖动
        /// </summary>
        /// <param name="curP"></param>
        public void EndMove(Point curP)
        {
            // Values of 0 or below do nothing; codes 1 and 11 pass through the switch without a
            // matching case, so they change nothing either.
            if (moveStatus > 0)
            {
                #region 修正
                // Negative points are pulled back to 0, so no edge can be dragged past the
                // ChartGraph's left or top side.
                if (curP.X < 0)
                {
                    curP.X = 0;
                }
                if (curP.Y < 0)
                {
                    curP.Y = 0;
                }
                #endregion
                #region 分支
                // Each resize case moves only the edges named in its label and returns without
                // change for a point that would cross the opposite edge; dragging the left edge
                // (6) to x 350 when pTwo.X is 300 leaves the panel as it was. Width or height can
                // still reach zero when the point lands exactly on the opposite edge.
                switch (moveStatus)
                {
                    case 2://左上角
                        if (curP.X > pTwo.X || curP.Y > pTwo.Y)
                        {
                            return;
                        }
                        pOne = curP;
                        break;
                    // The top comes from pOne and the right from pTwo, so each corner takes one
                    // coordinate of curP.
                    case 3://右上角
                        if (curP.Y > pTwo.Y || curP.X < pOne.X)
                        {
                            return;
                        }
                        pOne = new Point(pOne.X, curP.Y);
                        PTwo = new Point(curP.X, pTwo.Y);
                        break;
                    case 4://左下角
                        if (curP.X > pTwo.X || curP.Y < pOne.Y)
                        {
                            return;
                        }
                        pOne = new Point(curP.X, pOne.Y);
                        PTwo = new Point(pTwo.X, curP.Y);
                        break;
                    case 5://右下角
                        if (curP.X < pOne.X || curP.Y < pOne.Y)
                        {
                            return;
                        }
                        pTwo = curP;
                        break;
                    case 6://左侧
                        if (curP.X > pTwo.X)
                        {
                            return;
                        }
                        pOne = new Point(curP.X, pOne.Y);
                        break;
                    case 7://右侧
                        if (curP.X < pOne.X)
                        {
                            return;
                        }
                        pTwo = new Point(curP.X, pTwo.Y);
                        break;
                    case 8://上侧
                        if (curP.Y > pTwo.Y)
                        {
                            return;
                        }
                        pOne = new Point(pOne.X, curP.Y);
                        break;
                    case 9://下侧
                        if (curP.Y < pOne.Y)
                        {
                            return;
                        }
                        pTwo = new Point(pTwo.X, curP.Y);
                        break;
                    case 10://标题
                        // Moves the whole panel by how far the mouse has travelled since the drag
                        // began, added to the start corners rather than the current ones, so
                        // repeated calls during one drag do not pile up offsets. Start corners
                        // (100,50)-(300,170), start mouse (150,60) and mouse now (120,40) give
                        // (70,30)-(270,150).
                        Point newSP1 = new Point(sPOne.X + curP.X - bMoveP.X, sPOne.Y + curP.Y - bMoveP.Y);
                        Point newSP2 = new Point(sPTwo.X + curP.X - bMoveP.X, sPTwo.Y + curP.Y - bMoveP.Y);
                        // The clamps keep the panel inside the ChartGraph at its size: with width
                        // 200, a left side at -10 becomes 0 and the right 200; with a ChartGraph
                        // 500 wide, a right side at 550 becomes 500 and the left 300. Size is read
                        // from the current pOne and pTwo, not from the start corners.
                        if (newSP1.X < 0)
                        {
                            newSP1.X = 0;
                            newSP2.X = newSP1.X + Size.Width;
                        }
                        if (newSP1.Y < 0)
                        {
                            newSP1.Y = 0;
                            newSP2.Y = newSP1.Y + Size.Height;
                        }
                        if (newSP2.X > cg.Width)
                        {
                            newSP2.X = cg.Width;
                            newSP1.X = cg.Width - Size.Width;
                        }
                        if (newSP2.Y > cg.Height)
                        {
                            newSP2.Y = cg.Height;
                            newSP1.Y = cg.Height - Size.Height;
                        }
                        pOne = newSP1;
                        PTwo = newSP2;
                        break;
                }
                #endregion
            }
        }
        #endregion
        #endregion

        #region 共享动作
        /// <summary>
        ///     边界点击判断  共享坐标
        /// </summary>
        /// <param name="mp"></param>
        /// <returns>关闭按钮范围内：1；边界上：2-9，标题：10；区块范围内：11；无事发生：-1</returns>
        public int ClickStatus(Point mp)
        {
            // mp arrives in ChartGraph coordinates; newMp shifts it into the panel's local frame
            // for every test except the close button, which CloseButton already gives in
            // ChartGraph coordinates.
            Point newMp = new Point(mp.X - Location.X, mp.Y - Location.Y);
            // The close button is tested first, so it wins over the top-right corner and the title
            // bar it sits on.
            if (CloseButton.Contains(mp))
                return 1;
            RectangleF ir = new RectangleF(0, 0, Size.Width, Size.Height);
            // Corner squares are 8x8 and centred on each corner, reaching 4 pixels both outside
            // and inside the frame; RectangleF.Contains leaves out the right and bottom sides of
            // each square.
            RectangleF leftUpRec = new RectangleF(-4, -4, 8, 8);
            RectangleF rightUpRec = new RectangleF(ir.Right - 4, ir.Top - 4, 8, 8);
            RectangleF leftBRec = new RectangleF(ir.X - 4, ir.Bottom - 4, 8, 8);
            RectangleF rightBRec = new RectangleF(ir.Right - 4, ir.Bottom - 4, 8, 8);
            if (leftUpRec.Contains(newMp))
                return 2;
            if (rightUpRec.Contains(newMp))
                return 3;
            if (leftBRec.Contains(newMp))
                return 4;
            if (rightBRec.Contains(newMp))
                return 5;
            // Edge bands span 4 pixels either side of each edge and are checked after the corners,
            // so a point near a corner counts as that corner. For a panel 120 high, local (2,60)
            // falls on the left band and gives 6.
            if (newMp.X >= ir.X - 4 && newMp.X <= ir.X + 4 && newMp.Y >= ir.Y && newMp.Y <= ir.Bottom)
                return 6;
            if (newMp.X >= ir.Right - 4 && newMp.X <= ir.Right + 4 && newMp.Y >= ir.Y && newMp.Y <= ir.Bottom)
                return 7;
            if (newMp.Y >= ir.Y - 4 && newMp.Y <= ir.Y + 4 && newMp.X >= ir.X && newMp.X <= ir.Right)
                return 8;
            if (newMp.Y >= ir.Bottom - 4 && newMp.Y <= ir.Bottom + 4 && newMp.X >= ir.X && newMp.X <= ir.Right)
                return 9;
            // The title test follows the top band, so code 10 covers only the part of the bar more
            // than 4 pixels below the top and away from the side bands.
            RectangleF tr = new RectangleF(0, 0, Size.Width, TitleHeight);
            if (tr.Contains(newMp))
                return 10;
            // What is left inside the frame widened by 4 pixels counts as the body (11); points
            // further out give -1.
            RectangleF ir2 = new RectangleF(ir.X - 4, ir.Y - 4, ir.Width + 8, ir.Height + 8);
            if (ir2.Contains(newMp))
                return 11;
            return -1;
        }

        /// <summary>
        /// 绘制区块
        /// </summary>
        /// <param name="g"></param>
        public void DrawDiv(Graphics g)
        {
            // Draws relative to the panel's top-left at (0,0), which DrawDivToImage relies on;
            // drawing it at Location on a shared surface needs g translated first. Nothing is
            // painted when Visible is false.
            if (visible)
            {
                Brush bgBrush = new SolidBrush(BgColor);
                Brush titleBgBrush = new SolidBrush(titleBgColor);
                Pen borderPen = new Pen(Border_Color);
                // The same rounded path is clipped twice: removing the title rectangle leaves the
                // body for BgColor, and removing the body rectangle leaves the title bar for
                // TitleBgColor, so both keep the rounded corners. The path is one pixel smaller
                // than Size so its right and bottom strokes stay inside the panel.
                GraphicsPath gp = CommonMethod.GetRoundRectangle(2, new RectangleF(0, 0, Size.Width - 1, Size.Height - 1));
                Region region = new Region(gp);
                region.Exclude(new RectangleF(0, 0, Size.Width, TitleHeight));
                g.FillRegion(bgBrush, region);
                region.Dispose();
                region = new Region(gp);
                region.Exclude(new RectangleF(0, TitleHeight, Size.Width, Size.Height - TitleHeight));
                g.FillRegion(titleBgBrush, region);
                region.Dispose();
                // Anti-aliasing is on only for the rounded border and then reset, so the separator
                // and close box are drawn in the default mode.
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.DrawPath(borderPen, gp);
                g.SmoothingMode = SmoothingMode.Default;
                Brush textBrush = new SolidBrush(TitleColor);
                g.DrawString(Title, TitleFont, textBrush, new PointF(6, 2));
                // The separator under the title is dashed, and the style goes back to solid before
                // the same pen draws the close box.
                borderPen.DashStyle = DashStyle.Dash;
                g.DrawLine(borderPen, 0, TitleHeight, Size.Width, TitleHeight);
                borderPen.DashStyle = DashStyle.Solid;
                // CloseButton is in ChartGraph coordinates, so subtracting Location brings it into
                // the local frame; the box is drawn with both diagonals to form an X.
                RectangleF bRec = new RectangleF(CloseButton.Location.X - Location.X, CloseButton.Location.Y - Location.Y, CloseButton.Size.Width, CloseButton.Size.Height);
                g.DrawRectangle(borderPen, bRec.X, bRec.Y, bRec.Width, bRec.Height);
                g.DrawLine(borderPen, bRec.X, bRec.Y, bRec.Right, bRec.Bottom);
                g.DrawLine(borderPen, bRec.Right, bRec.Y, bRec.X, bRec.Bottom);
                borderPen.Dispose();
                textBrush.Dispose();
                bgBrush.Dispose();
                titleBgBrush.Dispose();
                gp.Dispose();
            }
        }

        #region 将DynamicDiv绘制到图片
        /// <summary>
        /// 将DynamicDiv绘制到图片
        /// </summary>
        /// <returns></returns>
        public Image DrawDivToImage()
        {
            // A zero width or height is replaced with 1 because Bitmap rejects a zero size, so an
            // empty panel still yields a 1x1 image. The caller owns the returned image and must
            // dispose it.
            Image image = new Bitmap(Size.Width == 0 ? 1 : Size.Width, Size.Height == 0 ? 1 : Size.Height);
            Graphics g = Graphics.FromImage(image);
            DrawDiv(g);
            // Child controls draw after the frame in list order, so later items land on top of
            // earlier ones.
            foreach (BaseCtrl item in controls)
            {
                item.DrawToImage(g);
            }
            g.Dispose();
            return image;
        }
        #endregion

        #region 添加和删除组件
        /// <summary>
        /// 添加组件
        /// </summary>
        /// <param name="baseCtrl"></param>
        public void AddControl(BaseCtrl baseCtrl)
        {
            // Parent is set before the item joins the list; no duplicate check is made, so adding
            // the same item twice lists it twice.
            baseCtrl.Parent = this;
            controls.Add(baseCtrl);
        }

        /// <summary>
        /// 删除组件
        /// </summary>
        /// <param name="baseCtrl"></param>
        public void RemoveControl(BaseCtrl baseCtrl)
        {
            // Removes only the first matching item and leaves its Parent as it was.
            controls.Remove(baseCtrl);
        }
        #endregion

        /// <summary>
        /// 将区块增加到容器中并显示
        /// </summary>
        public void Show(ChartGraph cg)
        {
            // cg is stored before the panel joins DynamicDivList, since TitleHeight, CloseButton
            // and the title drag read it.
            this.cg = cg;
            cg.DynamicDivList.Add(this);
        }
        /// <summary>
        /// 区块上的组件集合
        /// </summary>
        private List<BaseCtrl> controls = new List<BaseCtrl>();

        /// <summary>
        /// 区块上的组件集合
        /// </summary>
        public List<BaseCtrl> Controls
        {
            get { return controls; }
            // Replacing the list does not set Parent on the new items, unlike AddControl.
            set { controls = value; }
        }
        #endregion
    }

}
