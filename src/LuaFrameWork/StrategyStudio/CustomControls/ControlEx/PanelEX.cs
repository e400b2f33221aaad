/*
 * Panel that paints a solid border along each edge of its client area, each edge in its own colour
 * and all at one shared width. The colour setters repaint only when the value really changes, and
 * OnPaint draws the border after the base painting. CreateParams can add an extended window style
 * when child drawing is turned off. The constructor creates the component container that Dispose
 * later releases, and turns on double buffering.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace StrategyStudio.CustomControls.ControlEx
{
    /// <summary>
    /// describe : panle控件封装,带边框设置
    /// </summary>
    public class PanelEX : System.Windows.Forms.Panel
    {
        #region Fields

        /// <summary>
        /// Container created in InitializeComponent; Dispose releases it only when disposing is
        /// true.
        /// </summary>
        private IContainer components;
        private bool isDrawBorder = true;
        /// <summary>
        /// Width in pixels shared by all four edges; the BorderWidth setter keeps it at 1 or more.
        /// </summary>
        private int borderWidth = 2;
        private Color topBorderColor;
        private Color leftBorderColor;
        private Color bottomBorderColor;
        private Color rightBorderColor;
        /// <summary>
        /// When false, CreateParams adds an extra extended style outside design mode.
        /// </summary>
        private bool isDrawChildren = true;

        #endregion

        #region Properties

        /// <summary>
        /// 释放工具
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the managed disposal path releases the container; when disposing is false it is
            // left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化控件设置
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }


        #endregion

        #region Foreign Properties
        [Description("控件是否显示在最顶层。")]
        public bool IsTopLevelShown { get; set; }


        /// <summary>
        /// DefaultValue only tells the designer which value needs no serializing; the field itself
        /// starts as true.
        /// </summary>
        [DefaultValue(true)]
        public bool IsDrawBorder
        {
            get { return isDrawBorder; }
            set { isDrawBorder = value; }
        }

        public Color TopBorderColor
        {
            get { return topBorderColor; }
            set
            {
                // Comparing first skips a repaint when the same colour is assigned again.
                if (topBorderColor != value)
                {
                    topBorderColor = value;
                    this.Invalidate();
                }
            }
        }

        public int BorderWidth
        {
            get { return borderWidth; }
            set
            {
                // Values below 1 are raised to 1, so 0 or -3 both become 1.
                if (value < 1) value = 1;
                borderWidth = value;
            }
        }

        public Color LeftBorderColor
        {
            get { return leftBorderColor; }
            set
            {
                if (leftBorderColor != value)
                {
                    leftBorderColor = value;
                    this.Invalidate();
                }
            }
        }

        public Color BottomBorderColor
        {
            get { return bottomBorderColor; }
            set
            {
                if (bottomBorderColor != value)
                {
                    bottomBorderColor = value;
                    this.Invalidate();
                }
            }
        }

        public Color RightBorderColor
        {
            get { return rightBorderColor; }
            set
            {
                if (rightBorderColor != value)
                {
                    rightBorderColor = value;
                    this.Invalidate();
                }
            }
        }

        public bool IsDrawChildren
        {
            get { return isDrawChildren; }
            set { isDrawChildren = value; }
        }

        #endregion

        #region Constructors

        public PanelEX()
            : base()
        {
            InitializeComponent();
            // Double buffering paints off-screen first, so the background and border show up
            // together.
            this.DoubleBuffered = true;
        }

        #endregion

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // The style is skipped in design mode. CreateParams is read when the window handle
                // is created, so IsDrawChildren should be set before that.
                if (!DesignMode && !isDrawChildren)
                    createParams.ExStyle |= 0x02000000;//重要代码,有效解决滚动条一闪一闪的情况。

                return createParams;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paint runs first so the border is drawn on top of the background.
            base.OnPaint(e);
            if (isDrawBorder)
            {
                // Each edge gets its own colour and the shared width inside ClientRectangle; with
                // width 2 on a 100x50 panel, the outer two pixel rows and columns are covered.
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle,
                          leftBorderColor, borderWidth, ButtonBorderStyle.Solid,
                          topBorderColor, borderWidth, ButtonBorderStyle.Solid,
                          rightBorderColor, borderWidth, ButtonBorderStyle.Solid,
                          bottomBorderColor, borderWidth, ButtonBorderStyle.Solid);
            }
        }
    }
}
