/*
 * Owner-drawn TabControl: the constructors turn on user painting, so OnPaint alone draws the
 * control. It fills the client area with BackColorEx, then for each tab fills the header
 * rectangle, draws an outset border in the same back colour and centres the tab text. The selected
 * tab gets a top-to-bottom gradient from TabBeginColor to TabEndColor and a two-pixel image strip
 * on its right edge; other tabs are flat TabBeginColor. Each colour property repaints the control
 * only when its value actually changes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace StrategyStudio.CustomControls
{
    public class TabControlEx : TabControl
    {
        #region Fields
        private IContainer components;

        /// <summary>
        /// Used both as the background fill and as the colour of every tab border.
        /// </summary>
        private Color backColor = Color.Transparent;
        private Color selectedTabColor = Color.Transparent;

        private Color tabBeginColor = Color.Transparent;

        private Color tabTextColor = SystemColors.WindowText;
        /// <summary>
        /// A public field: writing it directly changes the text colour without Invalidate, so the
        /// change shows only at the next repaint, while the SelectedTabTextColor property repaints
        /// at once.
        /// </summary>
        public Color selectedTabTextColor = SystemColors.WindowText;

        private Color tabEndColor = Color.Transparent;
        #endregion

        #region Properties
        /// <summary>
        /// The settable back colour; OnPaint uses it for the background and for the borders.
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color BackColorEx
        {
            get
            {
                return backColor;
            }
            set
            {
                // Equal values skip Invalidate, so setting the same colour again causes no
                // repaint.
                if (backColor != value)
                {
                    backColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Reads of BackColor return the BackColorEx value, so other code sees the colour this
        /// control paints.
        /// </summary>
        public override Color BackColor
        {
            get { return backColor; }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color SelectedTabColor
        {
            get
            {
                return selectedTabColor;
            }
            set
            {
                if (selectedTabColor != value)
                {
                    selectedTabColor = value;
                    Invalidate();
                }
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color TabBeginColor
        {
            get
            {
                return tabBeginColor;
            }
            set
            {
                if (tabBeginColor != value)
                {
                    tabBeginColor = value;
                    Invalidate();
                }
            }
        }

        public Color TabTextColor
        {
            get
            {
                return tabTextColor;
            }
            set
            {
                if (tabTextColor != value)
                {
                    tabTextColor = value;
                    Invalidate();
                }
            }
        }

        public Color SelectedTabTextColor
        {
            get
            {
                return selectedTabTextColor;
            }
            set
            {
                if (selectedTabTextColor != value)
                {
                    selectedTabTextColor = value;
                    Invalidate();
                }
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color TabEndColor
        {
            get
            {
                return tabEndColor;
            }
            set
            {
                if (tabEndColor != value)
                {
                    tabEndColor = value;
                    Invalidate();
                }
            }
        }
        #endregion


        #region Constructors
        public TabControlEx()
        {
            InitializeComponent();

            // Opaque stops the background from being erased first, since OnPaint fills the whole
            // client area itself. UserPaint hands all drawing to OnPaint, and AllPaintingInWmPaint
            // with OptimizedDoubleBuffer draws off-screen in one pass to limit flicker.
            // ResizeRedraw repaints on any resize, and SupportsTransparentBackColor allows the
            // transparent defaults of the colour fields.
            SetStyle(ControlStyles.Opaque, true);
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
                | ControlStyles.SupportsTransparentBackColor
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public TabControlEx(IContainer container)
        {
            // Adding the control to the designer's container lets the container dispose it with
            // its other components.
            container.Add(this);
            InitializeComponent();

            SetStyle(ControlStyles.Opaque, true);
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
                | ControlStyles.SupportsTransparentBackColor
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer, true);
        }
        #endregion

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

        #region Overrides Methods
        protected override void OnPaint(PaintEventArgs e)
        {
            // One brush is reused: first for the background colour, then set to each tab's text
            // colour before DrawString.
            using (SolidBrush backBrush = new SolidBrush(backColor))
            {
                e.Graphics.FillRectangle(backBrush, ClientRectangle);

                using (StringFormat stringFormat = new StringFormat())
                {
                    // Centred on both axes, so the text sits in the middle of each tab rectangle.
                    stringFormat.LineAlignment = StringAlignment.Center;
                    stringFormat.Alignment = StringAlignment.Center;


                    for (int i = 0; i < TabPages.Count; i++)
                    {
                        // GetTabRect gives the header rectangle for tab i in client coordinates;
                        // everything drawn for that tab is placed inside it.
                        Rectangle recTab = GetTabRect(i);

                        if (i == SelectedIndex)
                        {
                            backBrush.Color = tabBeginColor;
                        }
                        else
                        {
                            backBrush.Color = tabBeginColor;
                        }

                        // An angle of 90 degrees runs the gradient from the top edge to the bottom
                        // edge of the tab.
                        using (LinearGradientBrush gradientBrush = new LinearGradientBrush(recTab, tabBeginColor, tabEndColor, 90f))
                        {
                            if (i != SelectedIndex)
                            {
                                // For unselected tabs both gradient stops become TabBeginColor,
                                // which gives a flat fill with the same brush.
                                gradientBrush.LinearColors = new Color[] { tabBeginColor, tabBeginColor };
                            }
                            e.Graphics.FillRectangle(gradientBrush, recTab);
                        }

                        ControlPaint.DrawBorder(e.Graphics, recTab, backColor, ButtonBorderStyle.Outset);

                        if (i == SelectedIndex)
                        {
                            using (TextureBrush brush = new TextureBrush(Properties.Resources.SelectedEnvironment))
                            {
                                // Example: a tab rectangle at X 100 with width 80 gets a strip
                                // from X 178 to 180, over the full tab height.
                                e.Graphics.FillRectangle(brush, recTab.Right - 2, recTab.Y, 2, recTab.Height);
                            }
                            backBrush.Color = selectedTabTextColor;
                        }
                        else
                        {
                            backBrush.Color = tabTextColor;
                        }

                        // Text is drawn last so it sits on top of the fill, the border and the
                        // strip.
                        e.Graphics.DrawString(TabPages[i].Text, Font, backBrush, recTab, stringFormat);
                    }

                }
            }
        }
        #endregion
        #endregion
    }
}
