/*
 * Implements a borderless, topmost popup window that shows an optional icon, a title, wrapped
 * content text and an optional close button inside a rounded outline. ShowAt and ShowOnlyTextAt
 * store the anchor point and run one of two layout passes, PrepareLayout or PrepareTextLayout.
 * Each pass measures the text, sizes the window, places it on screen and builds the outline path
 * and region. The show methods then display the window without activating it and start the hide
 * timer. OnPaint draws only from the rectangles, path and region those passes leave in fields, so
 * layout must run before painting. Setters that change text, icon, fonts, button or width re-run
 * layout while visible, and hiding goes through Disappear, called from the mouse handlers and the
 * timer.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace StrategyStudio.CustomControls
{
    public class Balloon : Form
    {
        #region Private Data
        /// <summary>
        /// Only read by the Title and Content setters, and nothing in this class assigns it, so
        /// those setters always take the Rectangle branch and re-run PrepareTextLayout.
        /// </summary>
        private BalloonSharpType m_BalloonSharpType = BalloonSharpType.Rectangle;
        private ArrowDirectionType m_ArrowDirectionType = ArrowDirectionType.TopLeft;

        /// <summary>
        /// Set by OnMouseDown to the part that was pressed and cleared by OnMouseLeave; OnMouseUp
        /// hides the balloon only when it is CloseButton.
        /// </summary>
        private HoverComponent m_CurHover;

        private Icon m_Icon;
        private BalloonTipIconType m_IconType;

        /// <summary>
        /// Lazily copied from the CLOSE_BUTTON resource on first paint; it holds the close button's
        /// frames side by side.
        /// </summary>
        private Bitmap m_CloseButtonBitmap;

        private string m_Title;
        private string m_Content;

        private bool b_ShowCloseButton = true;

        private Color m_ColorBackground = Color.LightYellow;
        private Color m_ColorBorder = Color.Gray;
        private Color m_ColorText = Color.Black;

        /// <summary>
        /// These fonts are owned by the balloon: the FontTitle and FontContent setters and Dispose
        /// dispose the held font, including one a caller assigned.
        /// </summary>
        private Font m_FontTitle = new Font("宋体", 9, FontStyle.Bold);
        private Font m_FontContent = new Font("宋体", 9, FontStyle.Regular);
        private StringFormat m_FormatTitle = new StringFormat();
        private StringFormat m_FormatContent = new StringFormat();

        /// <summary>
        /// One brush serves both the background fill and the text in OnPaint, with its colour
        /// switched between the two.
        /// </summary>
        private SolidBrush m_Brush;
        private Pen m_Pen;
        /// <summary>
        /// Outline built by each layout pass; m_Region is made from the same path and is what
        /// OnPaint fills.
        /// </summary>
        private GraphicsPath m_Path;
        private Region m_Region;

        private bool b_MouseOverCloseButton;
        private bool b_MouseDown;

        /// <summary>
        /// Layout rectangles in client coordinates, filled by PrepareLayout or PrepareTextLayout
        /// and read by OnPaint and the mouse handlers.
        /// </summary>
        private Rectangle m_RcClose;
        private Rectangle m_RcIcon;
        private Rectangle m_RcTitle;
        private Rectangle m_RcContent;

        private int m_TimerInterval = 8000;

        /// <summary>
        /// Saved by ShowOnlyTextAt so the Title and Content setters can repeat PrepareTextLayout
        /// with the same placement inputs.
        /// </summary>
        private int m_rightWidth;
        private int m_leftWidth;
        private int m_topHight;
        private Point m_parent;
        /// <summary>
        /// In the layout passes r is the corner arc radius and outer padding, gap separates
        /// neighbouring rectangles, and extend is extra height added below the content and
        /// subtracted when placing the window.
        /// </summary>
        private int r = 7;
        private int gap = 4;
        private int extend = 12;
        /// <summary>
        /// Passed as the layout width to MeasureString, so title and content wrap at this many
        /// pixels.
        /// </summary>
        private int m_MaxContentWidth = 500;

        /// <summary>
        /// Anchor point of the last show, reused by setters that re-run layout; it is -1 until the
        /// first ShowAt or ShowOnlyTextAt.
        /// </summary>
        private int m_FocusX = -1;
        private int m_FocusY = -1;
        /// <summary>
        /// When false, the pointer entering the balloon hides it at once (see Balloon_MouseEnter).
        /// </summary>
        private bool allowMouseEnter;
        #endregion

        #region Public Properties
        [System.ComponentModel.Description("相邻Rect的缝隙宽度")]
        public int Gap
        {
            get
            {
                return gap;
            }
            // Clamped to the range 1 to 20, so assigning 0 stores 1 and 25 stores 20. Only a
            // repaint is requested, so the new gap takes effect at the next layout pass.
            set
            {
                if (value < 1)
                {
                    value = 1;
                }
                if (value > 20)
                {
                    value = 20;
                }
                if (value != gap)
                {
                    gap = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Writes the same field as IconType but loads no icon resource and runs no layout, so only
        /// a repaint follows.
        /// </summary>
        public BalloonTipIconType BalloonTipIconType
        {
            get
            {
                return this.m_IconType;
            }
            set
            {
                if (value != m_IconType)
                {
                    m_IconType = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// 箭头方向
        /// </summary>
        public ArrowDirectionType ArrowDirection
        {
            get
            {
                return this.m_ArrowDirectionType;
            }
            set
            {
                if (value != m_ArrowDirectionType)
                {
                    m_ArrowDirectionType = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// No validation or repaint; the value is read only when the pointer enters the window.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool AllowMouseEnter
        {
            get
            {
                return this.allowMouseEnter;
            }
            set
            {
                this.allowMouseEnter = value;
            }
        }
        #endregion

        public event EventHandler BalloonClick;

        public Balloon()
        {
            InitializeComponent();
            this.MouseEnter += new EventHandler(Balloon_MouseEnter);
            m_Brush = new SolidBrush(m_ColorBackground);
            m_Pen = new Pen(m_ColorBorder);
            m_FormatTitle.Alignment = StringAlignment.Center;
            m_FormatTitle.LineAlignment = StringAlignment.Center;
            m_FormatTitle.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
            m_FormatTitle.Trimming = StringTrimming.EllipsisCharacter;
            m_FormatContent.Alignment = StringAlignment.Near;
            m_FormatContent.LineAlignment = StringAlignment.Near;
            m_FormatContent.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
            m_FormatContent.Trimming = StringTrimming.EllipsisCharacter;
            // Showing once at zero opacity and hiding again creates the window before its first
            // real use, so nothing flashes on screen.
            Opacity = 0;
            // A layout at (0,0) builds the path and region so the first paint already has an
            // outline.
            PrepareLayout(0, 0);
            base.Show();
            this.Hide();
        }

        #region Public Property

        public string Title
        {
            get
            {
                return m_Title;
            }
            set
            {
                if (m_Title != value)
                {
                    m_Title = value;
                    if (this.Visible)
                    {
                        switch (m_BalloonSharpType)
                        {
                            case BalloonSharpType.Rectangle:
                                // Layout re-runs only while the balloon is visible; a hidden
                                // balloon picks up the new text at its next ShowAt or
                                // ShowOnlyTextAt, which both lay out again.
                                PrepareTextLayout(m_FocusX, m_FocusY, m_leftWidth, m_rightWidth, m_topHight, m_parent);
                                break;
                            default:
                                PrepareLayout(m_FocusX, m_FocusY);
                                break;
                        }
                        this.Invalidate();
                    }
                }
            }
        }

        public string Content
        {
            get
            {
                return m_Content;
            }
            set
            {
                if (m_Content != value)
                {
                    m_Content = value;
                    if (this.Visible)
                    {
                        switch (m_BalloonSharpType)
                        {
                            case Balloon.BalloonSharpType.Rectangle:
                                PrepareTextLayout(m_FocusX, m_FocusY, m_leftWidth, m_rightWidth, m_topHight, m_parent);
                                break;
                            default:
                                PrepareLayout(m_FocusX, m_FocusY);
                                break;
                        }
                        this.Invalidate();
                    }
                }
            }
        }

        public BalloonTipIconType IconType
        {
            get
            {
                return m_IconType;
            }
            set
            {
                if (m_IconType != value)
                {
                    // NoIcon drops the current icon; PrepareLayout then gives the icon rectangle
                    // zero size.
                    if (value == BalloonTipIconType.NoIcon)
                    {
                        if (m_Icon != null)
                        {
                            m_Icon.Dispose();
                            m_Icon = null;
                        }
                    }
                    else if (value != BalloonTipIconType.UserDefined)
                    {
                        // Built-in types load an embedded icon whose name contains the enum's
                        // numeric value, so value 2 gives a name ending in W95MBX02_2.ICO; the
                        // 16x16 image is requested from that stream.
                        Assembly asm = Assembly.GetExecutingAssembly();
                        string name = "global:StrategyStudio.Properties.Resources"
                            + string.Format(".W95MBX0{0}_2.ICO", (int)value);
                        using (Stream stream = asm.GetManifestResourceStream(name))
                        {
                            if (m_Icon != null)
                            {
                                m_Icon.Dispose();
                                m_Icon = null;
                            }
                            m_Icon = new Icon(stream, 16, 16);
                        }
                    }
                    // The type is stored after loading, and a visible balloon is laid out again
                    // because adding or removing the icon shifts the text.
                    m_IconType = value;
                    if (this.Visible)
                    {
                        PrepareLayout(m_FocusX, m_FocusY);
                        this.Invalidate();
                    }
                }
            }
        }

        public Icon UserDefinedIcon
        {
            get
            {
                // Returns null for built-in icon types even though m_Icon holds one.
                if (m_IconType == BalloonTipIconType.UserDefined)
                {
                    return m_Icon;
                }
                return null;
            }
            set
            {
                // Null is ignored and leaves the current icon. A non-null icon switches the type
                // to UserDefined and keeps a new 16x16 copy, so the caller still owns the icon it
                // passed and must dispose it.
                if (value != null)
                {
                    m_IconType = BalloonTipIconType.UserDefined;
                    if (m_Icon != null)
                    {
                        m_Icon.Dispose();
                        m_Icon = null;
                    }
                    m_Icon = new Icon(value, 16, 16);
                    if (this.Visible)
                    {
                        PrepareLayout(m_FocusX, m_FocusY);
                        this.Invalidate();
                    }
                }
            }
        }

        public bool ShowCloseButton
        {
            get
            {
                return b_ShowCloseButton;
            }
            set
            {
                if (b_ShowCloseButton != value)
                {
                    b_ShowCloseButton = value;
                    if (this.Visible)
                    {
                        PrepareLayout(m_FocusX, m_FocusY);
                        this.Invalidate();
                    }
                }
            }
        }

        public Color ColorBackground
        {
            get
            {
                return m_ColorBackground;
            }
            set
            {
                if (m_ColorBackground != value)
                {
                    m_ColorBackground = value;
                    if (this.Visible)
                    {
                        this.Invalidate();
                    }
                }
            }
        }

        public Color ColorBorder
        {
            get
            {
                return m_ColorBorder;
            }
            set
            {
                if (m_ColorBorder != value)
                {
                    m_ColorBorder = value;
                    if (this.Visible)
                    {
                        this.Invalidate();
                    }
                }
            }
        }

        public Color ColorText
        {
            get
            {
                return m_ColorText;
            }
            set
            {
                if (m_ColorText != value)
                {
                    m_ColorText = value;
                    if (this.Visible)
                    {
                        this.Invalidate();
                    }
                }
            }
        }

        public Font FontTitle
        {
            get
            {
                return m_FontTitle;
            }
            set
            {
                // Disposal is skipped when the same instance is assigned again, because that would
                // dispose the font about to be kept. Any other assignment disposes the previous
                // font, so a font still used elsewhere must not be handed over here.
                if (!object.ReferenceEquals(m_FontTitle, value))
                {
                    if (m_FontTitle != null)
                    {
                        m_FontTitle.Dispose();
                        m_FontTitle = null;
                    }
                    m_FontTitle = value;
                    if (this.Visible)
                    {
                        PrepareLayout(m_FocusX, m_FocusY);
                        this.Invalidate();
                    }
                }
            }
        }

        public Font FontContent
        {
            get
            {
                return m_FontContent;
            }
            set
            {
                if (!object.ReferenceEquals(m_FontContent, value))
                {
                    if (m_FontContent != null)
                    {
                        m_FontContent.Dispose();
                        m_FontContent = null;
                    }
                    m_FontContent = value;
                    if (this.Visible)
                    {
                        PrepareLayout(m_FocusX, m_FocusY);
                        this.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Not validated. Zero or a negative value makes ShowAt and ShowOnlyTextAt skip starting
        /// the timer, so the balloon then stays until it is closed or hovered.
        /// </summary>
        public int TimeoutMilliseconds
        {
            get
            {
                return m_TimerInterval;
            }
            set
            {
                m_TimerInterval = value;
            }
        }

        public int MaxContentWidth
        {
            get
            {
                return m_MaxContentWidth;
            }
            set
            {
                if (m_MaxContentWidth != value)
                {
                    m_MaxContentWidth = value;
                    if (this.Visible)
                    {
                        PrepareLayout(m_FocusX, m_FocusY);
                        this.Invalidate();
                    }
                }
            }
        }
        #endregion
        #region Private Members
        public enum ArrowDirectionType
        {
            None = 0,
            TopLeft = 1,
            TopRight = 2,
            BottomLeft = 4,
            BottomRight = 8
        }

        private enum BalloonSharpType
        {
            Default = 0,
            Balloon = 1,
            Rectangle = 2
        }

        private enum HoverComponent
        {
            None = 0,
            BalloonTip = 1,
            CloseButton = 2
        }

        /// <summary>
        /// Hides the balloon as soon as the pointer enters it unless AllowMouseEnter is set, so by
        /// default the user cannot hover over it to reach the close button.
        /// </summary>
        private void Balloon_MouseEnter(object sender, EventArgs e)
        {
            if (!this.allowMouseEnter)
            {
                this.Disappear();
            }
        }

        /// <summary>
        /// Releases the timer and every GDI object the balloon holds, including fonts a caller
        /// assigned, before the form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (m_Icon != null)
                {
                    m_Icon.Dispose();
                    m_Icon = null;
                }
                if (m_CloseButtonBitmap != null)
                {
                    m_CloseButtonBitmap.Dispose();
                    m_CloseButtonBitmap = null;
                }
                if (m_Brush != null)
                {
                    m_Brush.Dispose();
                    m_Brush = null;
                }
                if (m_Pen != null)
                {
                    m_Pen.Dispose();
                    m_Pen = null;
                }
                if (m_Path != null)
                {
                    m_Path.Dispose();
                    m_Path = null;
                }
                if (m_Region != null)
                {
                    m_Region.Dispose();
                    m_Region = null;
                }
                if (m_FontTitle != null)
                {
                    m_FontTitle.Dispose();
                    m_FontTitle = null;
                }
                if (m_FontContent != null)
                {
                    m_FontContent.Dispose();
                    m_FontContent = null;
                }
                if (m_FormatTitle != null)
                {
                    m_FormatTitle.Dispose();
                    m_FormatTitle = null;
                }
                if (m_FormatContent != null)
                {
                    m_FormatContent.Dispose();
                    m_FormatContent = null;
                }
                if (m_Timer != null)
                {
                    m_Timer.Dispose();
                    m_Timer = null;
                }
            }
            base.Dispose(disposing);
        }

        //Designer
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Magenta is both the back colour and the transparency key, so pixels outside the painted
        /// region show through and only the rounded shape is visible. The timer starts enabled here
        /// at 15000 ms; the show methods stop it and restart it with TimeoutMilliseconds. The 0.95
        /// opacity is overwritten by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            this.m_Timer.Interval = 15000;
            this.m_Timer.Enabled = true;
            this.m_Timer.Tick += new System.EventHandler(this.m_Timer_Tick);
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.Color.Magenta;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(256, 104);
            this.ControlBox = false;
            this.Enabled = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BalloonTip";
            this.Opacity = 0.95;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "BalloonTipForm";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.Magenta;
        }

        private System.Windows.Forms.Timer m_Timer;

        //Draw Methods
        private void PrepareLayout(int x, int y)
        {
            // toSharp is 1.5 radii truncated, which is 10 for r = 7; it shortens the bottom edge
            // of the outline.
            int toSharp = (int)(1.5 * r);
            // This graphics object exists only to measure strings and is disposed once the window
            // size is set.
            Graphics g = this.CreateGraphics();
            SizeF size;
            bool bHasIcon = true;
            bool bHasTitle = true;

            //Icon
            if (m_IconType == BalloonTipIconType.NoIcon)
            {
                // Without an icon the rectangle keeps its corner position but has zero size, so
                // the text starts gap pixels right of the padding.
                m_RcIcon = new Rectangle(r, r, 0, 0);
                bHasIcon = false;
            }
            else
            {
                m_RcIcon = new Rectangle(r, r, 16, 16);
            }

            //Title
            if (string.IsNullOrEmpty(m_Title))
            {
                // A missing title still gets a 1x1 rectangle so the content can be placed relative
                // to it; the content is then moved up to this rectangle's top.
                m_RcTitle = new Rectangle(m_RcIcon.Right + gap, r + gap, 1, 1);
                bHasTitle = false;
            }
            else
            {
                // The title is measured at most MaxContentWidth wide, and one pixel is added to
                // each dimension because the cast truncates the float size.
                size = g.MeasureString(m_Title, m_FontTitle, m_MaxContentWidth, m_FormatTitle);
                m_RcTitle = new Rectangle(m_RcIcon.Right + gap, r, (int)size.Width + 1, (int)size.Height + 1);
            }

            //Content
            size = g.MeasureString(m_Content, m_FontContent, m_MaxContentWidth, m_FormatContent);
            // Example with r 7, gap 4 and a 16x16 icon at (7,7): a title measuring 60x12 sits at
            // (27,7,61,13), and content measuring 100x24 starts at (27,24) with size 101x25.
            m_RcContent = new Rectangle(m_RcIcon.Right + gap, m_RcTitle.Bottom + gap, (int)size.Width + 1, (int)size.Height + 1);

            // Content that starts below the icon, or has no icon beside it, moves left to the
            // icon's x. In the example 24 > 23, so the content moves to x 7 and ends at 108.
            if (!bHasIcon || m_RcContent.Y > m_RcIcon.Bottom)
            {
                m_RcContent.X = m_RcIcon.Left;
            }

            if (!bHasTitle)
            {
                m_RcContent.Y = m_RcTitle.Y;
            }

            // Empty content next to a shown close button is given the close button's height, so
            // the box still fits the button.
            if (m_Content == null || m_Content.Length <= 0)
            {
                if (b_ShowCloseButton)
                {
                    m_RcContent.Height = m_RcClose.Height;
                }
            }

            //Close button
            int tempRight = Math.Max(m_RcTitle.Right, m_RcContent.Right);

            // The close button sits gap pixels right of the widest text, at the top padding. In
            // the example tempRight is 108, which puts the button at (112,7) ending at 128.
            if (b_ShowCloseButton)
            {
                m_RcClose = new Rectangle(tempRight + gap, r,
                16, 16);
            }
            else
            {
                // A hidden button keeps a zero-size rectangle, so the Contains checks in the mouse
                // handlers never match it.
                m_RcClose = new Rectangle(tempRight + gap, r,
                    0, 0);
            }

            // Width adds the right padding; height adds padding plus extend below the lower of the
            // button and the content. Example: 128 + 7 = 135 wide and 49 + 7 + 12 = 68 high.
            this.Size = new Size(m_RcClose.Right + r, Math.Max(m_RcClose.Bottom, m_RcContent.Bottom) + r + extend);
            g.Dispose();
            g = null;

            // The window is first placed so that its content bottom plus padding and extend ends
            // at the anchor y; with content bottom 49 it starts at y - 68.
            Point pp = new Point(
                x,
                y - extend - r - m_RcContent.Bottom);
            // When pp.Y minus the height is negative, the balloon moves to extend + r below the
            // anchor. When pp.Y plus the height passes the working area's height, it moves up by
            // its own height.
            if (pp.Y - this.Height < 0)
            {
                pp.Y = y + extend + r;
                this.m_ArrowDirectionType = ArrowDirectionType.BottomLeft;
            }
            else if (pp.Y + this.Height >
            Screen.PrimaryScreen.WorkingArea.Height)
            {
                pp.Y = pp.Y - this.Height;
                this.m_ArrowDirectionType = ArrowDirectionType.TopLeft;
            }
            // When pp.X minus the width is negative, the left edge stays at the anchor x. When
            // pp.X plus the width passes the working area's width, the window shifts left by its
            // width.
            if (pp.X - this.Width < 0)
            {
                pp.X = x;
                if (this.m_ArrowDirectionType == ArrowDirectionType.TopRight)
                {
                    this.m_ArrowDirectionType = ArrowDirectionType.TopLeft;
                }
                else
                {
                    this.m_ArrowDirectionType = ArrowDirectionType.BottomLeft;
                }
            }
            else if (pp.X + this.Width >
            Screen.PrimaryScreen.WorkingArea.Width)
            {
                pp.X = pp.X - this.Width;
                if (this.m_ArrowDirectionType == ArrowDirectionType.TopLeft)
                {
                    this.m_ArrowDirectionType = ArrowDirectionType.TopRight;
                }
                else
                {
                    this.m_ArrowDirectionType = ArrowDirectionType.BottomRight;
                }
            }
            this.Location = pp;

            // The previous path and region are disposed before being replaced, since each layout
            // pass allocates new ones.
            if (this.m_Path != null)
            {
                this.m_Path.Dispose();
                this.m_Path = null;
            }
            this.m_Path = new GraphicsPath();
            // The outline is a rounded rectangle whose bottom edge sits at content bottom plus r,
            // which leaves the extend strip below it outside the region. GraphicsPath joins each
            // arc to the preceding line, so the edges need not meet exactly. Example: right 134,
            // bottom 56.
            int right = this.Width - 1;
            int bottom = m_RcContent.Bottom + r;
            this.m_Path.StartFigure();

            this.m_Path.AddLine(r, 0, right - r, 0);
            this.m_Path.AddArc(right - 2 * r, 0,
            2 * r, 2 * r, 270, 90);

            this.m_Path.AddLine(right, r, right, bottom - r);
            this.m_Path.AddArc(right - 2 * r, bottom - 2 * r,
            2 * r, 2 * r, 0, 90);

            // The bottom edge starts toSharp + extend pixels left of the right side, 134 - 10 - 12
            // = 112 in the example, rather than where the corner arc ends.
            this.m_Path.AddLine(right - toSharp - extend, bottom, r, bottom);
            this.m_Path.AddArc(0, bottom - 2 * r,
             2 * r, 2 * r, 90, 90);

            this.m_Path.AddLine(0, bottom - r, 0, r);
            this.m_Path.AddArc(0, 0,
             2 * r, 2 * r, 180, 90);

            this.m_Path.CloseFigure();

            if (this.m_Region != null)
            {
                this.m_Region.Dispose();
                this.m_Region = null;
            }
            // OnPaint fills this region; the path itself is only stroked as the border.
            this.m_Region = new Region(this.m_Path);

            //默认的箭头方向左上
            this.m_ArrowDirectionType = ArrowDirectionType.TopLeft;
        }

        /// <summary>
        /// The close bitmap holds frames of the button's width side by side. The source x offset
        /// picks the normal frame (0), the hover frame (one width) or the pressed frame (two
        /// widths), so 0, 16 or 32 for a 16-pixel button. A colour key makes magenta pixels
        /// transparent.
        /// </summary>
        private void DrawCloseButton(Graphics g)
        {
            #region Member
            if (m_CloseButtonBitmap == null)
            {
                m_CloseButtonBitmap = new Bitmap(Properties.Resources.CLOSE_BUTTON);
            }

            if (m_CloseButtonBitmap != null)
            {
                int offset = 0;

                if (b_MouseOverCloseButton)
                {
                    if (b_MouseDown)
                    {
                        offset = m_RcClose.Width * 2;
                    }
                    else
                    {
                        offset = m_RcClose.Width;
                    }
                }

                using (ImageAttributes ia = new ImageAttributes())
                {
                    ia.SetColorKey(
                    Color.Magenta,
                    Color.Magenta);

                    g.DrawImage(
                    m_CloseButtonBitmap,
                    m_RcClose,
                    offset, 0, m_RcClose.Width, m_RcClose.Height,
                    GraphicsUnit.Pixel,
                    ia);
                }

            }

            #endregion
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Show the balloon tip with specific position and content.
        /// </summary>
        /// <param name="point"></param>
        /// <param name="title"></param>
        /// <param name="content"></param>
        public void ShowAt(Point point, string title, string content)
        {
            ShowAt(point.X, point.Y, title, content);
        }

        /// <summary>
        /// Show the balloon tip with specific position and content.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="title"></param>
        /// <param name="content"></param>
        public void ShowAt(int x, int y, string title, string content)
        {
            ShowAt(x, y, title, content, this.IconType);
        }

        /// <summary>
        /// Stops a running hide timer first, so a countdown from an earlier show cannot hide the
        /// new content early.
        /// </summary>
        public void ShowAt(int x, int y, string title, string content, BalloonTipIconType icontype)
        {
            if (m_Timer.Enabled)
            {
                m_Timer.Enabled = false;
            }
            // Title and Content go through their setters, which re-lay out only if the balloon is
            // already visible; the PrepareLayout call below lays out in every case.
            Title = title;
            Content = content;
            IconType = icontype;

            this.m_FocusX = x;
            this.m_FocusY = y;

            PrepareLayout(m_FocusX, m_FocusY);
            // The constructor left opacity at 0, so it has to be raised before the window is
            // shown.
            Opacity = 100;
            ShowWindow(this.Handle, 4); //4 SW_SHOWNOACTIVATE 显示。窗口保持活动当前状态

            // A positive timeout restarts the timer with that interval, and its Tick then fades
            // and hides the balloon.
            if (m_TimerInterval > 0)
            {
                m_Timer.Interval = m_TimerInterval;
                m_Timer.Start();
            }
        }

        /// <summary>
        /// Shows a title-and-content balloon placed against a host area described by leftWidth,
        /// rightWidth, topHeight and parent, with the title decorated according to selectTag. Any
        /// tag that matches no branch, null included, gets the suffix in the last branch.
        /// </summary>
        public void ShowOnlyTextAt(int x, int y, string title, string content, int leftWidth, int rightWidth,
            int topHeight, Point parent, string selectTag)
        {
            if (m_Timer.Enabled)
            {
                m_Timer.Enabled = false;
            }
            // Content is set before Title. While the balloon is visible, each setter re-runs
            // PrepareTextLayout with the placement values saved by the previous call.
            Content = content;
            if (selectTag == "LocalVar")
            {
                Title = "局部变量:" + title;
            }
            else if (selectTag == "GlobalVar")
            {
                Title = "全局变量:" + title;
            }
            else if (selectTag == "XmlItem")
            {
                Title = "Xml元素:" + title;
            }
            else if (selectTag == "Class")
            {
                Title = title + ":库";
            }
            else if (selectTag == "WorkSpace")
            {
                Title = title + ":WorkSpace";
            }
            else if (selectTag=="Code")
            {
                Title = title+":代码";
            }
            else if (selectTag == "CodePart")
            {
                Title = title + ":代码片段";
            }
            else
            {
                Title = title + ": {按Enter插入函数 Tab构造 Insert例子}";
            }
            this.m_FocusX = x;
            this.m_FocusY = y;
            // These values are saved for the Title and Content setters, which repeat this layout
            // when the text changes while the balloon is visible.
            this.m_rightWidth = rightWidth;
            this.m_parent = parent;
            this.m_leftWidth = leftWidth;
            this.m_topHight = topHeight;
            PrepareTextLayout(m_FocusX, m_FocusY, leftWidth, rightWidth, topHeight,parent);
            Opacity = 100;
            ShowWindow(this.Handle, 4); //4 SW_SHOWNOACTIVATE 显示。窗口保持活动当前状态

            if (m_TimerInterval > 0)
            {
                m_Timer.Interval = m_TimerInterval;
                m_Timer.Start();
            }
        }

        /// <summary>
        /// Measures the text and builds the outline the same way as PrepareLayout, but the title
        /// starts at x = gap and the content offset reuses the icon rectangle left by the last
        /// PrepareLayout. Placement depends on the host widths instead of the screen edges.
        /// </summary>
        private void PrepareTextLayout(int x, int y, int leftWidth, int rightWidth, int topHeiht, Point parent)
        {
            int toSharp = (int)(1.5 * r);
            Graphics g = this.CreateGraphics();
            SizeF size;

            //Title
            size = g.MeasureString(m_Title, m_FontTitle, m_MaxContentWidth, m_FormatTitle);
            m_RcTitle = new Rectangle(gap, r, (int)size.Width + 1, (int)size.Height + 1);

            //Content
            size = g.MeasureString(m_Content, m_FontContent, m_MaxContentWidth, m_FormatContent);
            m_RcContent = new Rectangle(
                m_RcIcon.Right + gap, m_RcTitle.Bottom + gap,
                (int)size.Width + 1, (int)size.Height + 1);

            if (m_Content == null || m_Content.Length <= 0)
            {
                if (b_ShowCloseButton)
                {
                    m_RcContent.Height = m_RcClose.Height;
                }
            }

            //Close button
            int tempRight = Math.Max(m_RcTitle.Right, m_RcContent.Right);

            if (b_ShowCloseButton)
            {
                m_RcClose = new Rectangle(tempRight + gap,
                r,
                16, 16);
            }
            else
            {
                m_RcClose = new Rectangle(tempRight + gap,
                    r,
                    0, 0);
            }

            this.Size = new Size(m_RcClose.Right + r,
            Math.Max(m_RcClose.Bottom, m_RcContent.Bottom) + r + extend);
            g.Dispose();

            Point pp;
            // When both widths are smaller than the balloon, it goes left of x and 15 pixels
            // higher than PrepareLayout would place it. When only rightWidth is smaller, it goes
            // left of x, further shifted by parent.X. Otherwise it starts at x. In the last two
            // cases, adding Height cancels most of the upward offset: Height 68 and content bottom
            // 49 give y + 0.
            if (rightWidth < this.Width && leftWidth < this.Width)
            {
                pp = new Point(x - Width, y - extend - r - m_RcContent.Bottom - 15);
            }
            else if (rightWidth < this.Width)
            {
                pp = new Point(x - Width - parent.X,
                y - extend - r - m_RcContent.Bottom + this.Height);
            }
            else
            {
                pp = new Point(x,
                y - extend - r - m_RcContent.Bottom + this.Height);
            }

            // A negative x is clamped to the left edge, and a negative y is recomputed below the
            // anchor with parent.Y added.
            if (pp.X < 0)
            {
                pp.X = 0;
            }

            if (pp.Y < 0)
            {
                pp.Y = y - extend - r - m_RcContent.Bottom + this.Height + parent.Y;
            }
            this.Location = pp;

            if (this.m_Path != null)
            {
                this.m_Path.Dispose();
                this.m_Path = null;
            }
            this.m_Path = new GraphicsPath();
            int right = this.Width - 1;
            int bottom = m_RcContent.Bottom + r;
            this.m_Path.StartFigure();

            this.m_Path.AddLine(r, 0, right - r, 0);
            this.m_Path.AddArc(right - 2 * r, 0,
            2 * r, 2 * r, 270, 90);

            this.m_Path.AddLine(right, r, right, bottom - r);
            this.m_Path.AddArc(right - 2 * r, bottom - 2 * r,
            2 * r, 2 * r, 0, 90);

            this.m_Path.AddLine(right - toSharp - extend, bottom, r, bottom);
            this.m_Path.AddArc(0, bottom - 2 * r,
             2 * r, 2 * r, 90, 90);

            this.m_Path.AddLine(0, bottom - r, 0, r);
            this.m_Path.AddArc(0, 0,
             2 * r, 2 * r, 180, 90);

            this.m_Path.CloseFigure();

            if (this.m_Region != null)
            {
                this.m_Region.Dispose();
                this.m_Region = null;
            }
            this.m_Region = new Region(this.m_Path);
        }

        /// <summary>
        /// Hides without disposing, so the same instance can be shown again. Clearing the mouse
        /// flags keeps the close button from being drawn hovered or pressed at the next show.
        /// </summary>
        public void Disappear()
        {
            this.Hide();

            this.b_MouseDown = false;
            this.b_MouseOverCloseButton = false;

        }
        #endregion


        protected override void OnMouseDown(MouseEventArgs e)
        {
            #region Member
            base.OnMouseDown(e);

            this.b_MouseDown = true;

            // A press on a visible close button only arms it, and the balloon hides on release. A
            // press anywhere else raises BalloonClick.
            if (m_RcClose.Contains(e.X, e.Y))
            {
                if (this.b_ShowCloseButton)
                {
                    this.b_MouseOverCloseButton = true;
                    this.Invalidate(m_RcClose);
                    this.m_CurHover = HoverComponent.CloseButton;
                }
            }
            else
            {
                this.m_CurHover = HoverComponent.BalloonTip;
                // BalloonClick event
                if (BalloonClick != null)
                {
                    BalloonClick(this, EventArgs.Empty);
                }
            }

            #endregion
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            #region Member
            base.OnMouseUp(e);

            this.b_MouseDown = false;

            // Hides only when the press began on the close button and the pointer is still over
            // it, as tracked by OnMouseMove; releasing elsewhere cancels the close.
            if (this.b_MouseOverCloseButton)
            {
                if (this.m_CurHover == HoverComponent.CloseButton)
                {
                    Disappear();
                }
            }

            #endregion
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            #region Member
            base.OnMouseLeave(e);

            // Leaving the window cancels any armed close and repaints the button in its normal
            // frame.
            this.m_CurHover = HoverComponent.None;
            this.b_MouseDown = false;

            if (this.b_MouseOverCloseButton)
            {
                this.b_MouseOverCloseButton = false;
                this.Invalidate(m_RcClose);
            }

            #endregion
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            #region Member
            base.OnMouseMove(e);

            // Repaints only the button rectangle, and only when the hover state changes, to switch
            // between the normal and hover frames.
            if (m_RcClose.Contains(e.X, e.Y))
            {
                if (!this.b_MouseOverCloseButton)
                {
                    this.b_MouseOverCloseButton = true;
                    this.Invalidate(m_RcClose);
                }
            }
            else
            {
                if (b_MouseOverCloseButton)
                {
                    b_MouseOverCloseButton = false;
                    this.Invalidate(m_RcClose);
                }
            }
            #endregion
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            #region Member
            // Order matters: background first, then border, icon, text and close button, each
            // drawn over the one before. The shared brush is recoloured before the fill and again
            // before the text.
            if (this.m_Region != null)
            {
                m_Brush.Color = this.m_ColorBackground;
                e.Graphics.FillRegion(m_Brush, this.m_Region);
            }

            if (this.m_Path != null)
            {
                this.m_Pen.Color = this.m_ColorBorder;
                e.Graphics.DrawPath(m_Pen, m_Path);
            }

            if (this.m_Icon != null)
            {
                e.Graphics.DrawIcon(this.m_Icon, this.m_RcIcon);
            }

            this.m_Brush.Color = this.m_ColorText;
            if (this.m_Title != null && this.m_Title.Length > 0)
            {
                e.Graphics.DrawString(
                    this.m_Title,
                    this.m_FontTitle,
                    m_Brush,
                    this.m_RcTitle,
                    this.m_FormatTitle);
            }
            // Content is drawn even when it is empty; only a null string is skipped.
            if (this.m_Content != null)
            {
                e.Graphics.DrawString(
                this.m_Content,
                this.m_FontContent,
                this.m_Brush,
                this.m_RcContent,
                this.m_FormatContent);
            }

            if (this.b_ShowCloseButton)
            {
                this.DrawCloseButton(e.Graphics);
            }
            #endregion
        }

        /// <summary>
        /// Left-button down and up messages are turned into mouse events here and not passed to
        /// base.WndProc, so the mouse handlers run from this code. The lParam value packs x in its
        /// low 16 bits and y in the bits above, so 0x00200010 gives x 16 and y 32.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            #region Member
            int x, y, position;
            MouseEventArgs e;
            switch (m.Msg)
            {
                case 0x201: //WM_LBUTTONDOWN
                    position = (int)m.LParam;
                    x = position & 0xFFFF;
                    y = position >> 16;
                    e = new MouseEventArgs(
                    MouseButtons.Left,
                    1,
                    x, y, 0);
                    this.OnMouseDown(e);
                    break;
                case 0x202: //WM_LBUTTONUP
                    position = (int)m.LParam;
                    x = position & 0xFFFF;
                    y = position >> 16;
                    e = new MouseEventArgs(
                    MouseButtons.Left,
                    1,
                    x, y, 0);
                    this.OnMouseUp(e);
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
            #endregion
        }

        /// <summary>
        /// Imported so the show methods can display the window with command 4, which their own
        /// comments describe.
        /// </summary>
        [DllImport("user32", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Stops the timer first so it cannot tick again, then lowers opacity in 0.01 steps within
        /// this one call before hiding. Opacity is left near zero until the next show sets it
        /// again.
        /// </summary>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            #region Member
            m_Timer.Stop();
            for (double d = Opacity; d > 0; d -= 0.01)
            {
                Opacity = d;
            }
            Disappear();
            #endregion
        }
    }
}
