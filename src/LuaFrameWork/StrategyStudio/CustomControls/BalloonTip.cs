/*
 * A borderless, top-most balloon form that shows an optional icon, a title, wrapped content text
 * and an optional close button near a screen point. ShowAt stores the point, applies the text and
 * icon, and calls PrepareLayout. PrepareLayout measures each part, sizes and places the form, and
 * builds the rounded outline that OnPaint fills. Property setters re-run the layout only while the
 * form is visible, so hidden changes are laid out at the next ShowAt. A timer hides the balloon
 * after TimeoutMilliseconds. Mouse presses either raise BalloonClick or, on the close button, hide
 * it. A RichContent object can redraw the title with a highlighted character range.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace StrategyStudio.CustomControls
{
    public class BalloonTip : Form
    {
        #region Events
        /// <summary>
        /// Flag-style values for the corner where the arrow would sit; PrepareLayout assigns them,
        /// and nothing in this form reads them back.
        /// </summary>
        private enum ArrowDirectionType
        {
            None = 0,
            TopLeft = 1,
            TopRight = 2,
            BottomLeft = 4,
            BottomRight = 8,
        }

        private enum BalloonSharpType
        {
            Default = 0,
            Balloon = 1,
            Rectangle = 2,
        }

        /// <summary>
        /// Records which part received the last mouse press, so a release closes the balloon only
        /// when the press began on the close button.
        /// </summary>
        private enum HoverComponent
        {
            None = 0,
            BalloonTip = 1,
            CloseButton = 2,
        }

        /// <summary>
        /// Backing delegate for BalloonClick; OnMouseDown invokes it directly.
        /// </summary>
        private EventHandler bl = null;

        /// <summary>
        /// Both accessors are marked Synchronized, so adding and removing handlers lock on the
        /// instance.
        /// </summary>
        public event EventHandler BalloonClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { bl += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { bl -= value; }
        }
        #endregion

        #region Fileds

        //==============================================================================
        // Title
        //==============================================================================
        private string m_Title = null;

        //==============================================================================
        // Content 
        //==============================================================================
        private string m_Content = null;

        //==============================================================================
        // Icon type
        //==============================================================================
        private BalloonTipIconType2 m_IconType2 = BalloonTipIconType2.Information;

        //==============================================================================
        // Use close button
        //==============================================================================
        private bool b_ShowCloseButton = false;
        /// <summary>
        /// Loaded lazily from resources on the first close-button paint. It is a horizontal strip
        /// of button states that DrawCloseButton slices by offset.
        /// </summary>
        private Bitmap m_CloseButtonBitmap = null;

        /// <summary>
        /// Always a 16x16 icon owned by this form: built from an embedded resource or copied from a
        /// user icon, and disposed on replacement or disposal.
        /// </summary>
        private Icon m_Icon = null;
        private SolidBrush m_Brush = null;
        private Pen m_Pen = null;
        /// <summary>
        /// Rounded outline built by PrepareLayout; OnPaint draws its border and m_Region fills its
        /// interior.
        /// </summary>
        private GraphicsPath m_Path = null;
        private Region m_Region = null;
        private ArrowDirectionType m_ArrowDirectionType = ArrowDirectionType.TopLeft;
        private HoverComponent m_CurHover = HoverComponent.None;

        //==============================================================================
        // Layout
        //==============================================================================
        private bool b_MouseOverCloseButton = false;
        private bool b_MouseDown = false;
        /// <summary>
        /// Close-button bounds; it has zero size when the button is hidden, so hit tests against it
        /// then always fail.
        /// </summary>
        private Rectangle m_RcClose = Rectangle.Empty;
        private Rectangle m_RcIcon = Rectangle.Empty;
        private Rectangle m_RcTitle = Rectangle.Empty;
        private Rectangle m_RcContent = Rectangle.Empty;

        //=============================================================================
        //Color & Font & Font.String Foramt & Timer 
        //=============================================================================
        private Color m_ColorBackground = Color.LightYellow;
        private Color m_ColorBorder = Color.Gray;
        private Color m_ColorText = Color.Black;

        /// <summary>
        /// The form owns both fonts: the font setters and Dispose dispose them.
        /// </summary>
        private Font m_FontTitle = new Font("宋体", 9f, FontStyle.Bold);

        private Font m_FontContent = new Font("宋体", 9f, FontStyle.Regular);

        private StringFormat m_FormatTitle = new StringFormat();
        private StringFormat m_FormatContent = new StringFormat();

        private System.Windows.Forms.Timer m_Timer;
        /// <summary>
        /// Copied into the timer by ShowAt. A value of zero or less leaves the timer stopped, so
        /// the balloon stays until it is closed or hidden.
        /// </summary>
        private int m_TimerInterval = 8000;

        /// <summary>
        /// r is the corner radius and outer margin, gap the spacing between parts, and extend extra
        /// height added below the outline. All are in pixels.
        /// </summary>
        private int r = 7;
        private int gap = 4;
        private int extend = 12;
        /// <summary>
        /// Passed as the layout width to MeasureString, so longer title or content text wraps at
        /// this width.
        /// </summary>
        private int m_MaxContentWidth = 700;


        /// <summary>
        /// The point the balloon was last shown at. Setters reuse it to re-lay out a visible
        /// balloon in the same place.
        /// </summary>
        private int m_FocusX = -1;
        private int m_FocusY = -1;

        #endregion
        
        #region Properties
        public string Title
        {
            get { return m_Title; }

            set
            {
                // Relayout happens only when the text actually changes and the form is visible.
                if (m_Title != value)
                {
                    m_Title = value;

                    if (this.Visible)
                    {
                        PrepareLayout(m_FocusX, m_FocusY);
                        this.Invalidate();
                    }
                }
            }
        }

        public string Content
        {
            get { return m_Content; }

            set
            {
                if (m_Content != value)
                {
                    m_Content = value;

                    if (this.Visible)
                    {
                        PrepareLayout(m_FocusX, m_FocusY);
                        this.Invalidate();
                    }
                }
            }
        }

        public BalloonTipIconType2 IconType2
        {
            get { return m_IconType2; }

            set
            {
                if (m_IconType2 != value)
                {
                    // None clears the icon. Any value other than UserDefined loads an embedded
                    // .ICO resource whose name is built from the assembly name and the enum's
                    // integer value.
                    if (value == BalloonTipIconType2.None)
                    {
                        m_Icon = null;
                    }
                    else if (value != BalloonTipIconType2.UserDefined)
                    {
                        Assembly a = Assembly.GetExecutingAssembly();
                        string s = string.Format(
                                        "{0}.images.W95MBX0{1}_2.ICO",
                                        a.GetName().Name,
                                        (int)value);
                        using (System.IO.Stream st = a.GetManifestResourceStream(s))
                        {
                            if (null != m_Icon)
                            {
                                m_Icon.Dispose();
                                m_Icon = null;
                            }

                            // The previous icon is disposed before the new 16x16 one replaces it.
                            m_Icon = new Icon(st, 16, 16);
                        }
                    }

                    m_IconType2 = value;

                    if (this.Visible)
                    {
                        PrepareLayout(m_FocusX, m_FocusY);
                        this.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// The getter returns an icon only in UserDefined mode. The setter ignores null and
        /// switches the mode to UserDefined.
        /// </summary>
        public Icon UserDefinedIcon
        {
            get
            {
                if (m_IconType2 == BalloonTipIconType2.UserDefined)
                {
                    return m_Icon;
                }

                return null;
            }

            set
            {
                if (null != value)
                {
                    m_IconType2 = BalloonTipIconType2.UserDefined;

                    if (null != m_Icon)
                    {
                        m_Icon.Dispose();
                        m_Icon = null;
                    }

                    // Makes a 16x16 copy, so the caller keeps ownership of the icon it passed in.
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
            get { return b_ShowCloseButton; }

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

        /// <summary>
        /// Colour changes only repaint: colours do not affect sizes, so no relayout is needed.
        /// </summary>
        public Color ColorBackground
        {
            get { return m_ColorBackground; }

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
            get { return m_ColorBorder; }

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
            get { return m_ColorText; }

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
            get { return m_FontTitle; }

            set
            {
                if (m_FontTitle != value)
                {
                    // The replaced font is disposed, so a caller must not pass in a font it still
                    // uses elsewhere, and must not keep using the old font.
                    if (null != m_FontTitle)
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
            get { return m_FontContent; }

            set
            {
                if (m_FontContent != value)
                {
                    if (null != m_FontContent)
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

        //==============================================================================
        // Timer Interval
        //==============================================================================
        public int TimeoutMilliseconds
        {
            get { return m_TimerInterval; }

            // Takes effect at the next ShowAt, which copies it into the timer.
            set
            {
                m_TimerInterval = value;
            }
        }

        public int MaxContentWidth
        {
            get { return m_MaxContentWidth; }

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
        //==============================================================================
        // Hightlight start
        //==============================================================================
        public int HighLightStart { get; set; }
        /// <summary>
        /// A value of -1 in both marks no highlight. Both are copied into the RichContent object by
        /// PrepareLayout and SetHighLight.
        /// </summary>
        public int HighLightEnd { get; set; }


        /// <summary>
        /// Renders the title with a highlighted range in OnPaint when the range is valid for the
        /// title length.
        /// </summary>
        private StrategyStudio.LuaMaker.EditorControls.RichContent content;


        private System.ComponentModel.IContainer components;
        #endregion

        #region Contructor
        /// <summary>
        /// Sets up the brush, the pen and the two string formats: title centred, content top-left,
        /// both trimmed with an ellipsis. It lays out at (0,0) and shows and hides the form once at
        /// zero opacity, which creates the native window while it is fully transparent.
        /// </summary>
        public BalloonTip()
        {
            InitializeComponent();

            m_Brush = new System.Drawing.SolidBrush(m_ColorBackground);
            m_Pen = new System.Drawing.Pen(m_ColorBorder);

            m_FormatTitle.Alignment = StringAlignment.Center;
            m_FormatTitle.LineAlignment = StringAlignment.Center;
            m_FormatTitle.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
            m_FormatTitle.Trimming = StringTrimming.EllipsisCharacter;

            m_FormatContent.Alignment = StringAlignment.Near;
            m_FormatContent.LineAlignment = StringAlignment.Near;
            m_FormatContent.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
            m_FormatContent.Trimming = StringTrimming.EllipsisCharacter;

            HighLightStart = -1;
            HighLightEnd = -1;
            content = new StrategyStudio.LuaMaker.EditorControls.RichContent(null, "", null);
            content.HighLightStart = -1;
            content.HightLightEnd = -1;

            this.Opacity = 0;
            
            PrepareLayout(0, 0);
            this.Show();
            this.Hide();
        }
        #endregion


        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // Releases every GDI object the form created or owns: icon, bitmap, brush, pen, path,
            // region, fonts and formats, plus the timer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (null != m_Icon)
                {
                    m_Icon.Dispose();
                    m_Icon = null;
                }

                if (null != m_CloseButtonBitmap)
                {
                    m_CloseButtonBitmap.Dispose();
                    m_CloseButtonBitmap = null;
                }

                if (null != m_Brush)
                {
                    m_Brush.Dispose();
                    m_Brush = null;
                }

                if (null != m_Pen)
                {
                    m_Pen.Dispose();
                    m_Pen = null;
                }

                if (null != m_Path)
                {
                    m_Path.Dispose();
                    m_Path = null;
                }

                if (null != m_Region)
                {
                    m_Region.Dispose();
                    m_Region = null;
                }

                if (null != m_FontTitle)
                {
                    m_FontTitle.Dispose();
                    m_FontTitle = null;
                }

                if (null != m_FontContent)
                {
                    m_FontContent.Dispose();
                    m_FontContent = null;
                }

                if (null != m_FormatTitle)
                {
                    m_FormatTitle.Dispose();
                    m_FormatTitle = null;
                }

                if (null != m_FormatContent)
                {
                    m_FormatContent.Dispose();
                    m_FormatContent = null;
                }

                if (null != m_Timer)
                {
                    m_Timer.Dispose();
                    m_Timer = null;
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Windows.Forms Form 辅助函数

        /// <summary>
        /// BackColor and TransparencyKey are both magenta, so any pixel OnPaint leaves unfilled
        /// outside the rounded region shows through. This gives the balloon its shape. The form is
        /// disabled and borderless. Mouse input still reaches it through WndProc. The 15-second
        /// interval set here is overwritten by ShowAt whenever TimeoutMilliseconds is positive.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            // 
            // m_Timer
            // 
            this.m_Timer.Interval = 15000;
            this.m_Timer.Tick += new System.EventHandler(this.m_Timer_Tick);
            // 
            // BalloonTip
            // 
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
        #endregion
        #region 辅助函数
        /// <summary>
        /// Computes every part's rectangle from top-left to bottom-right: icon, then title to its
        /// right, then content below, then the close button right of the widest part. It then sizes
        /// the form and positions it relative to (x, y), and rebuilds the outline path and region.
        /// It also refreshes the RichContent title layout. It must run after any change to text,
        /// fonts, icon or the close-button flag.
        /// </summary>
        private void PrepareLayout(int x, int y)
        {
            // With r = 7, this is (int)10.5 = 10.
            int halfGap = (int)(1.5 * r);

            Graphics g = this.CreateGraphics();
            {

                SizeF stringSize;
                bool bPaintIcon = true;
                bool drawTitle = true;
                //
                // 1. Layout icon
                //
                if (m_IconType2 == BalloonTipIconType2.None)
                {
                    // With no icon, the icon rectangle has zero size, so the title starts at x = r
                    // + gap = 11.
                    m_RcIcon = new Rectangle(r, r, 0, 0);
                    bPaintIcon = false;
                }
                else
                {
                    m_RcIcon = new Rectangle(r, r, 16, 16);
                }

                //
                // 2. Layout title
                //
                if (m_Title != null && m_Title.Length > 0)
                {
                    // Example: a title measuring 80x12 gives the rectangle (27, 7, 81, 13), with x
                    // = 7 + 16 + 4 for the icon width and gap.
                    stringSize = g.MeasureString(m_Title, m_FontTitle, m_MaxContentWidth, m_FormatTitle);
                    m_RcTitle = new Rectangle(
                                        m_RcIcon.Right + gap,
                                        r,
                                        (int)(stringSize.Width + 1),
                                        (int)(stringSize.Height + 1));
                }
                else
                {
                    // With no title, a 1x1 placeholder keeps the later arithmetic working. The
                    // content is then moved up to this rectangle's y.
                    m_RcTitle = new Rectangle(m_RcIcon.Right + gap, r + gap, 1, 1);
                    drawTitle = false;
                }

                //
                // 3. Layout content
                //
                stringSize = g.MeasureString(m_Content, m_FontContent, m_MaxContentWidth, m_FormatContent);
                m_RcContent = new Rectangle(
                                    m_RcIcon.Right + gap,
                                    m_RcTitle.Bottom + gap,
                                    (int)(stringSize.Width + 1),
                                    (int)(stringSize.Height + 1));
                // Content moves to the left margin when there is no icon, or when it starts below
                // the icon. Continuing the example, content at y = 20 + 4 = 24 is below the icon
                // bottom 23, so its x becomes 7.
                if (!bPaintIcon || m_RcContent.Y > m_RcIcon.Bottom)
                {
                    m_RcContent.X = m_RcIcon.Left;
                }

                if (!drawTitle)
                {
                    m_RcContent.Y = m_RcTitle.Y;
                }

                //
                // Adjust control size for empty content.
                //
                if (m_Content == null || m_Content.Length <= 0)
                {
                    if (b_ShowCloseButton)
                    {
                        // When the content is empty, m_RcClose still holds the previous layout's
                        // rectangle here, since the close button is laid out in step 4.
                        m_RcContent.Height = m_RcClose.Height;
                    }
                }

                //
                //4. Layout close button
                //
                int maxRight = Math.Max(m_RcTitle.Right, m_RcContent.Right);
                if (b_ShowCloseButton)
                {
                    // The button sits one gap right of the widest text. In the example, a title
                    // right of 108 gives the close rectangle (112, 7, 16, 16).
                    m_RcClose = new Rectangle(maxRight + gap, r, 16, 16);
                }
                else
                {
                    m_RcClose = new Rectangle(maxRight + gap, r, 0, 0);
                }

            }

            //
            // 5. Resize Control accordingly
            //
            Size = new Size(
                    m_RcClose.Right + r,
                    Math.Max(m_RcClose.Bottom, m_RcContent.Bottom) + r + extend);
            // The form is first placed above the point. Example: content bottom 49 gives a height
            // of 49 + 7 + 12 = 68, so y = 100 gives point.Y = 32. Since 32 - 68 < 0, the balloon
            // moves below to 100 + 12 + 7 = 119. Horizontally it stays at x unless x + Width
            // passes the working-area width, in which case it shifts left by Width.
            Point point = new Point(x, y - extend - r - m_RcContent.Bottom);
            if (point.Y - Height < 0)
            {
                point.Y = y + extend + r;
                m_ArrowDirectionType = ArrowDirectionType.BottomLeft;
            }
            else if (point.Y + Height > Screen.PrimaryScreen.WorkingArea.Height)
            {
                point.Y -= Height;
                m_ArrowDirectionType = ArrowDirectionType.TopLeft;
            }

            if (point.X - Width < 0)
            {
                point.X = x;
                if (m_ArrowDirectionType == ArrowDirectionType.TopRight)
                {
                    m_ArrowDirectionType = ArrowDirectionType.TopLeft;
                }
                else
                {
                    m_ArrowDirectionType = ArrowDirectionType.BottomLeft;
                }

            }
            else if (point.X + Width > Screen.PrimaryScreen.WorkingArea.Width)
            {
                point.X -= Width;
                if (m_ArrowDirectionType == ArrowDirectionType.TopLeft)
                {
                    m_ArrowDirectionType = ArrowDirectionType.TopRight;
                }
                else
                {
                    m_ArrowDirectionType = ArrowDirectionType.BottomRight;
                }

            }

            // The old path is disposed before a new one replaces it, since each layout builds a
            // fresh outline.
            this.Location = point;
            if (null != m_Path)
            {
                m_Path.Dispose();
                m_Path = null;
            }
            if (null != m_Path)
            {
                m_Path.Dispose();
                m_Path = null;
            }
            m_Path = new GraphicsPath();
            int right = this.Width - 1;
            // The outline ends at the content bottom plus r, so the extra extend pixels of form
            // height stay outside it and appear transparent.
            int bottom = m_RcContent.Bottom + r;
            m_Path.StartFigure();
            // Clockwise rounded rectangle: top edge, top-right arc, right edge, bottom-right arc,
            // bottom edge in two segments, bottom-left arc, left edge, top-left arc. The figure's
            // segments are joined into one closed outline.
            m_Path.AddLine(r, 0, right - r, 0);
            m_Path.AddArc(right - 2 * r, 0, 2 * r, 2 * r, 270, 90);
            m_Path.AddLine(right, r, right, bottom - r);
            m_Path.AddArc(right - 2 * r, bottom - 2 * r, 2 * r, 2 * r, 0, 90);

            m_Path.AddLine(right - r, bottom, right - halfGap, bottom);
            m_Path.AddLine(right - halfGap - extend, bottom, r, bottom);

            m_Path.AddArc(0, bottom - 2 * r, 2 * r, 2 * r, 90, 90);
            m_Path.AddLine(0, bottom - r, 0, r);
            m_Path.AddArc(0, 0, 2 * r, 2 * r, 180, 90);
            m_Path.CloseFigure();
            if (null != m_Region)
            {
                m_Region.Dispose();
                m_Region = null;
            }

            // The region is what OnPaint fills with the background colour.
            m_Region = new Region(m_Path);
            m_ArrowDirectionType = ArrowDirectionType.TopLeft;

            // Feeds the title text, content font and highlight range to RichContent while the
            // measuring Graphics is still alive; that Graphics is disposed right after.
            content.Graphics = g;
            content.Content = Title;
            content.Font = m_FontContent;
            content.HighLightStart = HighLightStart;
            content.HightLightEnd = HighLightEnd;
            content.SetRichContent();

            g.Dispose();
            g = null;
        }


        /// <summary>
        /// Draws the close button from the state strip. The source x is 0 for normal, one button
        /// width while hovered and two widths while pressed. For a 16-pixel button those are 0, 16
        /// and 32.
        /// </summary>
        private void DrawCloseButton(Graphics g)
        {
            if (null == m_CloseButtonBitmap)
            {
                m_CloseButtonBitmap = global::StrategyStudio.Properties.Resources.BlackButtonCloseAH;
            }

            if (null != m_CloseButtonBitmap)
            {
                int index = 0;
                if (b_MouseOverCloseButton)
                {
                    if (b_MouseDown)
                    {
                        index = (m_RcClose.Width * 2);
                    }
                    else
                    {
                        index = (m_RcClose.Width);
                    }
                }

                using (ImageAttributes ia = new ImageAttributes())
                {
                    // Magenta pixels in the bitmap are keyed out, so the strip's background does
                    // not cover the balloon.
                    ia.SetColorKey(Color.Magenta, Color.Magenta);

                    g.DrawImage(m_CloseButtonBitmap, m_RcClose, index, 0,
                                m_RcClose.Width, m_RcClose.Height,
                                GraphicsUnit.Pixel, ia);
                }
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// Convenience overload that shows the balloon without an icon.
        /// </summary>
        public void ShowAt(Point point, string title, string content)
        {
            ShowAt(point.X, point.Y, title, content, BalloonTipIconType2.None);
        }

        public void ShowAt(
                    int x,
                    int y,
                    string title,
                    string content,
                    BalloonTipIconType2 icontype)
        {

            // Stops a pending hide timer from an earlier showing, so it cannot hide the new
            // balloon early.
            if (m_Timer.Enabled)
            {
                m_Timer.Enabled = false;
            }

            Title = title;
            Content = content;
            IconType2 = icontype;

            // The focus point is stored before layout, so later property changes re-lay out at
            // this point.
            m_FocusX = x;
            m_FocusY = y;

            PrepareLayout(m_FocusX, m_FocusY);

            this.Opacity = 100;
            // ShowWindow with command 4 (SW_SHOWNOACTIVATE) shows the window without activating
            // it, so keyboard focus stays where it was.
            ShowWindow(this.Handle, 4);

            // The timer restarts from zero on each ShowAt.
            if (m_TimerInterval > 0)
            {
                m_Timer.Interval = m_TimerInterval;
                m_Timer.Start();
            }
        }

        public void Disappear()
        {
            // Clearing the press and hover flags makes the close button draw in its normal state
            // the next time the balloon appears.
            this.Hide();
            b_MouseDown = false;
            b_MouseOverCloseButton = false;

        }
        #endregion

        #region Windows messages handler
        //=============================================================================
        // Mouse event handler
        //=============================================================================
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            b_MouseDown = true;
            // A hidden close button has zero size, so Contains fails and every press is treated as
            // a press on the balloon, raising BalloonClick.
            if (m_RcClose.Contains(e.X, e.Y))
            {
                if (b_ShowCloseButton)
                {
                    b_MouseOverCloseButton = true;
                    Invalidate(m_RcClose);
                    m_CurHover = HoverComponent.CloseButton;
                }
            }
            else
            {
                m_CurHover = HoverComponent.BalloonTip;
                if (bl != null)
                {
                    bl.Invoke(this, EventArgs.Empty);
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            b_MouseDown = false;
            // Closes only when the press started on the close button and the pointer is still over
            // it, so dragging off the button cancels the close.
            if (b_MouseOverCloseButton && m_CurHover == HoverComponent.CloseButton)
            {
                Disappear();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Leaving the form cancels any press in progress and repaints the close button out of
            // its hover state.
            m_CurHover = HoverComponent.None;
            b_MouseDown = false;
            if (b_MouseOverCloseButton)
            {
                b_MouseOverCloseButton = false;
                Invalidate(m_RcClose);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Only the close-button area is invalidated, and only when the hover state flips,
            // which keeps repaints small.
            if (m_RcClose.Contains(e.X, e.Y))
            {
                if (!b_MouseOverCloseButton)
                {
                    b_MouseOverCloseButton = true;
                    Invalidate(m_RcClose);
                }
            }
            else
            {
                if (b_MouseOverCloseButton)
                {
                    b_MouseOverCloseButton = false;
                    Invalidate(m_RcClose);
                }
            }
        }
        #endregion

        #region Windows messages handler

        protected override void OnPaint(PaintEventArgs e)
        {
            //
            // 1. The background.
            //
            if (null != m_Region)
            {
                // The shared brush is set to the background colour here and to the text colour
                // below, so the painting order matters.
                m_Brush.Color = this.m_ColorBackground;
                e.Graphics.FillRegion(m_Brush, m_Region);
            }
            if (null != m_Path)
            {
                m_Pen.Color = m_ColorBorder;
                e.Graphics.DrawPath(m_Pen, m_Path);
            }

            //
            // 2. The icon
            //
            if (null != m_Icon)
            {
                e.Graphics.DrawIcon(this.m_Icon, m_RcIcon);
            }
            //
            // 3. Title
            //
            m_Brush.Color = m_ColorText;

            if (null != m_Title && m_Title.Length > 0)
            {
                // A highlight range that fits inside the title makes RichContent draw the title at
                // offset (5, 5) in place of the plain DrawString. For example, a start of 2 and an
                // end of 5 take this branch for any title of length 5 or more.
                if (content.HighLightStart > -1 && content.HightLightEnd >= content.HighLightStart && content.HightLightEnd <= m_Title.Length)
                {
                    if (m_FontTitle != null)
                    {
                        m_FontTitle.Dispose();
                        m_FontTitle = null;
                    }

                    m_FontTitle = new Font("宋体", 9f, FontStyle.Regular);

                    content.Render(e.Graphics, m_Brush, new SizeF(5, 5), m_FormatContent);
                }

                else

                    e.Graphics.DrawString(m_Title, m_FontTitle, m_Brush, m_RcTitle, m_FormatTitle);
            }

            //
            // 4. Content
            //
            if (m_Content != null)
            {
                // The content is drawn inside the rectangle measured by PrepareLayout, with the
                // same format, so it wraps where it was measured.
                e.Graphics.DrawString(m_Content, m_FontContent, m_Brush, m_RcContent, m_FormatContent);
            }

            //
            // 5. Close button
            //
            if (b_ShowCloseButton)
            {
                DrawCloseButton(e.Graphics);
            }
        }
        //=============================================================================
        // Wndproc for mouse message
        //=============================================================================
        protected override void WndProc(ref Message m)
        {
            // Left-button down and up messages are handled here and not passed to base.WndProc;
            // they are turned straight into OnMouseDown and OnMouseUp calls.
            int lParam;
            int x;
            int y;
            switch (m.Msg)
            {
                case 0x0201:	// WM_LBUTTONDOWN, do not handle false click on the client area.

                    // The client coordinates are packed in lParam: the low 16 bits hold x and the
                    // high 16 bits hold y. For example, 0x00320014 gives x = 20 and y = 50.
                    lParam = (int)m.LParam;
                    x = lParam & 0xffff;
                    y = lParam >> 16;
                    MouseEventArgs mDown = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);

                    OnMouseDown(mDown);
                    break;

                case 0x0202:	// WM_LBUTTONUP

                    lParam = (int)m.LParam;
                    x = lParam & 0xffff;
                    y = lParam >> 16;
                    MouseEventArgs mUp = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);

                    OnMouseUp(mUp);
                    break;

                default:
                    // Every other message, including mouse moves, goes through normal form
                    // processing.
                    base.WndProc(ref m);
                    break;
            }
        }
        #endregion

        #region Event handler
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so it does not tick again while the balloon is hidden.
            m_Timer.Stop();

            //Fade into odbcion
            for (double d = this.Opacity; d > 0; d -= 0.01)
            {
                // Opacity is lowered in 0.01 steps down toward zero, with no wait between steps,
                // before the form is hidden.
                this.Opacity = d; //fade
            }

            Disappear();
        }
        #endregion Event handler

        #region Hand-WRite Code

        #region MyRegion

        [DllImport("user32", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        #endregion

        /// <summary>
        /// Re-applies HighLightStart and HighLightEnd to the RichContent object with a temporary
        /// Graphics, then queues a repaint. The Graphics can be disposed right away because OnPaint
        /// draws with its own.
        /// </summary>
        public void SetHighLight()
        {
            content.Graphics = this.CreateGraphics();
            content.HighLightStart = HighLightStart;
            content.HightLightEnd = HighLightEnd;
            content.SetRichContent();
            this.Invalidate();
            content.Graphics.Dispose();
        }
        #endregion
    }
}
