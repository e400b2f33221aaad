/*
 * Custom-paints header cells, and optionally content cells, of a WinForms DataGridView: it fills
 * each chosen cell with a solid color or a tiled image, draws four separately colored edges, then
 * draws the cell's value as text. Assigning TargetControl hooks the grid's CellPainting event. On
 * each paint the handler picks the cell kind from the row and column indexes, checks the matching
 * Draw flag, and runs background, border and text drawing in that order. It then marks the event
 * handled so the grid skips its own drawing. Every property setter except Enable goes through
 * OnPropertyChanged, which notifies listeners and refreshes the grid so changes show at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace QuameZo.Utility.DataComponent
{
    /// <summary>
    /// Makes the property grid select TargetControl first when this component is picked in the
    /// designer.
    /// </summary>
    [DefaultProperty("TargetControl")]
    public class DataGridViewCellPainter : System.ComponentModel.Component, INotifyPropertyChanged
    {
        #region 变量定义
        /// <summary>
        /// Category names shared by the property attributes below, grouping them in the property
        /// grid.
        /// </summary>
        private const string c_ControlCategory= "控制";
        private const string c_AppearanceCategory = "Appearance";
        private const string c_LayoutCategory = "Layout";
        #endregion

        #region 属性定义

        /// <summary>
        /// 是否允许自定义绘制。
        /// </summary>
        [DefaultValue(true), Category(c_ControlCategory), Description("是否允许自定义绘制。")]
        public bool Enable
        {
            get
            {
                return m_Enable;
            }
            set
            {
                // Refreshes directly instead of going through OnPropertyChanged, so toggling
                // raises no PropertyChanged. Turning it off keeps the handler attached; the
                // handler just stops drawing and the grid paints cells itself.
                if (m_Enable != value)
                {
                    m_Enable = value;
                    if (m_TargetControl != null)
                        m_TargetControl.Refresh();
                }
            }
        }

        /// <summary>
        /// 要自定义单元格绘制的 DataGridView 控件。
        /// </summary>
        [Category(c_ControlCategory), Description("要自定义单元格绘制的 DataGridView 控件。"), DefaultValue(null)]
        public DataGridView TargetControl
        {

            get
            {
                return m_TargetControl;
            }
            set
            {
                // Reference comparison: assigning the grid already held does nothing, which keeps
                // the handler from being attached twice.
                if (m_TargetControl != value)
                {
                    if (m_TargetControl != null)
                    {
                        // Detaching before the refresh lets the old grid repaint with its own
                        // default look rather than the custom one.
                        m_TargetControl.CellPainting -= new DataGridViewCellPaintingEventHandler(TargetControl_CellPainting);
                        m_TargetControl.Refresh();
                    }
                    m_TargetControl = value;
                    if (m_TargetControl != null)
                    {
                        // No refresh is needed here because OnPropertyChanged below refreshes the
                        // new grid.
                        TargetControl.CellPainting += new DataGridViewCellPaintingEventHandler(TargetControl_CellPainting);

                    }
                    OnPropertyChanged("TargetControl");
                }
            }
        }

        /// <summary>
        /// 是否绘制列标题。
        /// </summary>
        [DefaultValue(true), Category(c_ControlCategory), Description("是否绘制列标题。")]
        public bool DrawColumnHeader
        {
            get
            {
                return m_DrawColumnHeader;
            }
            set
            {
                // Governs cells with RowIndex -1 and ColumnIndex 0 or more, the column headers.
                if (m_DrawColumnHeader != value)
                {
                    m_DrawColumnHeader = value;
                    OnPropertyChanged("DrawColumnHeader");
                    if (m_TargetControl != null)
                        m_TargetControl.Refresh();
                }
            }
        }

        /// <summary>
        /// 是否绘制行标题。
        /// </summary>
        [DefaultValue(true), Category(c_ControlCategory), Description("是否绘制行标题。")]
        public bool DrawRowHeader
        {
            get
            {
                return m_DrawRowHeader;
            }
            set
            {
                // Governs cells with ColumnIndex -1 and RowIndex 0 or more.
                if (m_DrawRowHeader != value)
                {
                    m_DrawRowHeader = value;
                    OnPropertyChanged("DrawRowHeader");
                    if (m_TargetControl != null)
                        m_TargetControl.Refresh();
                }
            }
        }

        /// <summary>
        /// 是否绘制行列相交的单元格。
        /// </summary>
        [DefaultValue(true), Category(c_ControlCategory), Description("是否绘制行列相交的单元格。")]
        public bool DrawHeaderCorner
        {
            get
            {
                return m_DrawHeaderCorner;
            }
            set
            {
                // Governs the single cell where both indexes are -1, the top-left corner.
                if (m_DrawHeaderCorner != value)
                {
                    m_DrawHeaderCorner = value;
                    OnPropertyChanged("DrawHeaderCorner");
                    if (m_TargetControl != null)
                        m_TargetControl.Refresh();
                }
            }
        }

        /// <summary>
        /// 是否绘制内容单元格。
        /// </summary>
        [DefaultValue(false), Category(c_ControlCategory), Description("是否绘制内容单元格。")]
        public bool DrawContentCell
        {
            get
            {
                return m_DrawContentCell;
            }
            set
            {
                // Governs ordinary data cells; off by default, so a fresh painter restyles headers
                // only.
                if (m_DrawContentCell != value)
                {
                    m_DrawContentCell = value;
                    OnPropertyChanged("DrawContentCell");
                    if (m_TargetControl != null)
                        m_TargetControl.Refresh();
                }
            }
        }

        /// <summary>
        /// 背景图片。
        /// </summary>
        [DefaultValue(null), Category(c_AppearanceCategory), Description("背景图片。")]
        public Image BackImage
        {
            get
            {
                return m_BackImage;
            }
            set
            {
                // When set, the image replaces BackColor entirely for every drawn cell. The
                // painter keeps only the reference and never disposes it.
                if (m_BackImage != value)
                {
                    m_BackImage = value;
                    OnPropertyChanged("BackImage");
                }
            }
        }

        /// <summary>
        /// 背景图片平铺方式。
        /// </summary>
        [DefaultValue(System.Drawing.Drawing2D.WrapMode.Tile), Category(c_AppearanceCategory), Description("背景图片平铺方式。")]
        public System.Drawing.Drawing2D.WrapMode WrapMode
        {
            get
            {
                return m_WrapMode;
            }
            set
            {
                // Read only when BackImage is set; it is passed straight to the TextureBrush.
                if (m_WrapMode != value)
                {
                    m_WrapMode = value;
                    OnPropertyChanged("WrapMode");
                }
            }
        }

        /// <summary>
        /// 背景色。
        /// </summary>
        [DefaultValue(typeof(Color), "166, 202, 240"), Category(c_AppearanceCategory), Description("背景色。")]
        public Color BackColor
        {
            get
            {
                return m_BackColor;
            }
            set
            {
                if (m_BackColor != value)
                {
                    m_BackColor = value;
                    OnPropertyChanged("BackColor");
                }
            }
        }

        /// <summary>
        /// 前景色。
        /// </summary>
        [DefaultValue(typeof(Color), "Black"), Category(c_AppearanceCategory), Description("前景色。")]
        public Color ForeColor
        {
            get
            {
                return m_ForeColor;
            }
            set
            {
                if (m_ForeColor != value)
                {
                    m_ForeColor = value;
                    OnPropertyChanged("ForeColor");
                }
            }
        }

        /// <summary>
        /// 文本字体。
        /// </summary>
        [Category(c_AppearanceCategory), Description("文本字体。")]
        public Font Font
        {
            get
            {
                return m_Font;
            }
            set
            {
                if (m_Font != value)
                {
                    m_Font = value;
                    OnPropertyChanged("Font");
                }
            }
        }

        /// <summary>
        ///  边框的宽度，以像素为单位。
        /// </summary>
        [DefaultValue(1), Category(c_AppearanceCategory), Description("边框的宽度，以像素为单位。")]
        public int BorderWidth
        {
            get
            {
                return m_BorderWidth;
            }
            set
            {
                // Not range-checked. At 0 every border rectangle has zero width or height, so no
                // edges are drawn; a width over half the cell size makes opposite edges overlap.
                if (m_BorderWidth != value)
                {
                    m_BorderWidth = value;
                    OnPropertyChanged("BorderWidth");
                }                    
            }
        }

        /// <summary>
        /// 左边框颜色。
        /// </summary>
        [DefaultValue(typeof(Color), "WhiteSmoke"), Category(c_AppearanceCategory), Description("左边框颜色。")]
        public Color BorderLeftColor
        {
            get
            {
                return m_BorderLeftColor;
            }
            set
            {
                if (m_BorderLeftColor != value)
                {
                    m_BorderLeftColor = value;
                    OnPropertyChanged("BorderLeftColor");
                }
            }
        }

        /// <summary>
        /// 上边框颜色。
        /// </summary>
        [DefaultValue(typeof(Color), "WhiteSmoke"), Category(c_AppearanceCategory), Description("上边框颜色。")]
        public Color BorderTopColor
        {
            get
            {
                return m_BorderTopColor;
            }
            set
            {
                if (m_BorderTopColor != value)
                {
                    m_BorderTopColor = value;
                    OnPropertyChanged("BorderTopColor");
                }
            }
        }

        /// <summary>
        /// 右边框颜色。
        /// </summary>
        [DefaultValue(typeof(Color), "Gray"), Category(c_AppearanceCategory), Description("右边框颜色。")]
        public Color BorderRightColor
        {
            get
            {
                return m_BorderRightColor;
            }
            set
            {
                if (m_BorderRightColor != value)
                {
                    m_BorderRightColor = value;
                    OnPropertyChanged("BorderRightColor");
                }
            }
        }

        /// <summary>
        /// 下边框颜色。
        /// </summary>
        [DefaultValue(typeof(Color), "Gray"), Category(c_AppearanceCategory), Description("下边框颜色。")]
        public Color BorderBottomColor
        {
            get
            {
                return m_BorderBottomColor;
            }
            set
            {
                if (m_BorderBottomColor != value)
                {
                    m_BorderBottomColor = value;
                    OnPropertyChanged("BorderBottomColor");
                }
            }
        }

        /// <summary>
        /// 水平方向上的对齐方式。
        /// </summary>
        [DefaultValue(StringAlignment.Center), Category(c_LayoutCategory), Description("水平方向上的对齐方式。")]
        public StringAlignment Align
        {
            // Becomes StringFormat.Alignment, the horizontal placement of the text within the cell
            // bounds.
            get
            {
                return m_Align;
            }
            set
            {
                if (m_Align != value)
                {
                    m_Align = value;
                    OnPropertyChanged("Align");
                }
            }
        }

         /// <summary>
        /// 垂直方向上的对齐方式。
        /// </summary>
        [DefaultValue(StringAlignment.Center), Category(c_LayoutCategory), Description("垂直方向上的对齐方式。")]
        public StringAlignment VAlign
        {
            // Becomes StringFormat.LineAlignment, the vertical placement.
            get
            {
                return m_VAlign;
            }
            set
            {
                if (m_VAlign != value)
                {
                    m_VAlign = value;
                    OnPropertyChanged("VAlign");
                }
            }
        }

        /// <summary>
        /// 当文本显示超过列宽时，对文本采取的截取方式。
        /// </summary>
        [DefaultValue(StringTrimming.None), Category(c_LayoutCategory), Description("当文本显示超过列宽时，对文本采取的截取方式。")]
        public StringTrimming TrimType
        {
            get
            {
                return m_TrimType;
            }
            set
            {
                // Applies when text overflows the cell bounds; with None, the overflow is clipped
                // at the cell edge.
                if (m_TrimType != value)
                {
                    m_TrimType = value;
                    OnPropertyChanged("TrimType");
                }
            }
        }
        #endregion

        #region 变量定义
        /// <summary>
        /// Initial values match the DefaultValue attributes above so the designer treats them as
        /// defaults; Font has no such attribute.
        /// </summary>
        private bool m_Enable=true;
        private DataGridView m_TargetControl=null;
        private bool m_DrawColumnHeader = true;
        private bool m_DrawRowHeader = true;
        private bool m_DrawHeaderCorner = true;
        private bool m_DrawContentCell = false;
        private Image m_BackImage=null;
        private WrapMode m_WrapMode=WrapMode.Tile;
        private Color m_BackColor=Color.FromArgb(166, 202, 240);
        private Color m_ForeColor=Color.Black;
        /// <summary>
        /// Each painter creates its own Font instance.
        /// </summary>
        private Font m_Font = new Font("宋体", 9.0F);
        private int m_BorderWidth=1;
        private Color m_BorderLeftColor = Color.WhiteSmoke;
        private Color m_BorderTopColor=Color.WhiteSmoke;
        private Color m_BorderRightColor = Color.Gray;
        private Color m_BorderBottomColor=Color.Gray;
        private StringAlignment m_Align = StringAlignment.Center;
        private StringAlignment m_VAlign = StringAlignment.Center;
        private StringTrimming m_TrimType = StringTrimming.None;
        #endregion

        #region 构造函数
        /// <summary>
        /// InitializeComponent creates the components container; the paint handler reads a non-null
        /// container as the painter still being live.
        /// </summary>
        public DataGridViewCellPainter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Added to the container, the painter is disposed with it, which ends its drawing.
        /// </summary>
        public DataGridViewCellPainter(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
        }
        #endregion

        #region 控件事件
        void TargetControl_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Dispose leaves components null. The first paint after that unhooks this handler and
            // repaints, so the grid goes back to its own drawing. A painter made with either
            // constructor custom-draws until then.
            if (components == null)
            {
                m_TargetControl.CellPainting -= new DataGridViewCellPaintingEventHandler(TargetControl_CellPainting);
                m_TargetControl.Refresh();
            }
            else if (m_Enable)
            {
                bool bDraw=false;
                // The grid uses index -1 for header positions. For example, ColumnIndex -1 with
                // RowIndex 3 is a row header and is decided by DrawRowHeader.
                if (e.ColumnIndex < 0)//行标题
                {
                    if (e.RowIndex < 0)//Header Corner
                    {
                        bDraw = m_DrawHeaderCorner;
                    }
                    else
                    {
                        bDraw = m_DrawRowHeader;
                    }
                }
                else //数据列
                {
                    if (e.RowIndex < 0)//Column Header
                    {
                        bDraw = m_DrawColumnHeader;
                    }
                    else
                    {
                        bDraw = m_DrawContentCell;
                    }
                }
                // When the flag is off, Handled stays false and the grid paints the cell normally.
                if (bDraw)
                {
                    DrawBackground(e);
                    DrawBorder(e);
                    DrawHeaderText(e);
                    // With Handled set, the grid draws nothing more for this cell, so its own
                    // selection colors and header glyphs do not appear.
                    e.Handled = true;
                }
            }
        }
        #endregion

        #region 私有函数
        private void DrawBackground(DataGridViewCellPaintingEventArgs e)
        {
            // The image takes priority over the color.
            System.Drawing.Brush brush= null;
            // The texture is anchored at the drawing surface origin, not at the cell corner, so
            // tiles line up across neighbouring cells.
            if(BackImage!=null)
                brush = new TextureBrush(BackImage,m_WrapMode);
            else
                brush = new System.Drawing.SolidBrush(BackColor);
            e.Graphics.FillRectangle(brush, e.CellBounds);
            brush.Dispose();
        }

        private void DrawBorder(DataGridViewCellPaintingEventArgs e)
        {
            // Edges are computed inclusively. For a cell at (10, 20) sized 100×22 with BorderWidth
            // 2, right is 109 and bottom is 41. The right strip then starts at x 108 and the
            // bottom strip at y 40, covering the last two columns and rows.
            int left = e.CellBounds.Location.X;
            int right = e.CellBounds.Location.X + e.CellBounds.Width - 1;
            int top = e.CellBounds.Location.Y;
            int bottom= e.CellBounds.Location.Y + e.CellBounds.Height - 1;
            //TopBorder
            using (SolidBrush b = new SolidBrush(BorderTopColor)) e.Graphics.FillRectangle(b, new Rectangle(e.CellBounds.Location, new System.Drawing.Size(e.CellBounds.Width, BorderWidth)));
            //LeftBorder
            using (SolidBrush b = new SolidBrush(BorderLeftColor)) e.Graphics.FillRectangle(b, new Rectangle(e.CellBounds.Location, new System.Drawing.Size(BorderWidth, e.CellBounds.Height)));
            //RightBorder
            using (SolidBrush b = new SolidBrush(BorderRightColor)) e.Graphics.FillRectangle(b, new Rectangle(right - BorderWidth+1, top , BorderWidth, e.CellBounds.Height));
            //BottomBorder
            using (SolidBrush b = new SolidBrush(BorderBottomColor)) e.Graphics.FillRectangle(b, new Rectangle(left,bottom-BorderWidth+1, e.CellBounds.Width , BorderWidth));
        }

        /// <summary>
        /// Despite its name, this also draws content cells when DrawContentCell is on. It uses the
        /// raw e.Value rather than the formatted value, so the column's display format is not
        /// applied.
        /// </summary>
        private void DrawHeaderText(DataGridViewCellPaintingEventArgs e)
        {
            // Blank values skip only the text; the background and borders are already drawn.
            if (e.Value==null || e.Value==DBNull.Value || e.Value.ToString().Length==0)
                return;
            // The layout rectangle is the full cell bounds, so the text can overlap the border
            // strips. Without a NoWrap flag, long text wraps onto further lines before trimming
            // applies.
            StringFormat format = new StringFormat();
            format.Alignment = Align;
            format.LineAlignment = VAlign;
            format.Trimming = TrimType;
            // Shows control characters such as direction marks as visible glyphs instead of hiding
            // them.
            format.FormatFlags = StringFormatFlags.DisplayFormatControl;
            // Sets the hint on the grid's Graphics object itself, not on a copy.
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            //可以利用这里的代码替换默认的文本绘制方式
            using (SolidBrush textBrush = new System.Drawing.SolidBrush(ForeColor))
                e.Graphics.DrawString(e.Value.ToString(), m_Font, textBrush, e.CellBounds, format);
            format.Dispose();

        }
        #endregion

        #region INotifyPropertyChanged 成员

        public  event PropertyChangedEventHandler PropertyChanged=null;
        /// <summary>
        /// Every property change funnels here, so refreshing the target here repaints the grid with
        /// the new setting after listeners are told.
        /// </summary>
        private void OnPropertyChanged(string PropertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }

            if (m_TargetControl != null)
                m_TargetControl.Refresh();
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Nulling components is the signal the paint handler checks before it detaches itself.
            if (disposing && components != null)
            {
                components.Dispose();
                components = null;
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #endregion
    }
}
