/*
 * Holds the settings of one tree-grid column and copies them onto the matching column of the
 * hosting DataGridView. While DataGridTree is null, the setters only store values. Once
 * DataGridTree and Index are set, Name, Width, Visible and SortOrder go straight to the grid
 * column at Index, and the drawing-only settings invalidate that column so it repaints. Index must
 * already point at a real column before DataGridTree is assigned, because the setters look up
 * Columns[m_Index] with it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace ZentaTix.Windows.Framework.Controls.DataGridTree
{
    public class DataGridTreeColumn
    {
        /// <summary>
        /// -1 marks a column not yet placed in a grid; every grid lookup in this class uses this
        /// index.
        /// </summary>
        private int m_Index = -1;
        private DataGridTree m_DataGridTree;
        private string m_Name;
        /// <summary>
        /// Used as the width only until the column is attached; after that the getter reads the
        /// live grid width.
        /// </summary>
        private int m_Width = 80;
        private bool m_Visible = true;
        private SortOrder m_SortOrder = SortOrder.None;
        private object m_Tag;
        private int m_Indent = 0;
        private bool m_ApplyTreeIndent = true;
        private bool m_ShowPlusMinus = false;
        private bool m_ShowLines = false;
        private Image m_Image = null;
        private Image m_GrayImage = null;
        private Color m_BackgroundColor;
        private ContextMenuStrip m_ContextMenuStrip = null;

        internal int Index
        {
            get { return m_Index; }
            set { m_Index = value; }
        }

        internal DataGridTree DataGridTree
        {
            get { return m_DataGridTree; }
            set { m_DataGridTree = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set 
            {
                m_Name = value;

                // Header text follows Name only while attached; a detached column just keeps the
                // string.
                if (m_DataGridTree != null)
                {
                    m_DataGridTree.DataGridView.Columns[m_Index].HeaderText = m_Name;
                }
            }
        }

        public int Width
        {
            get 
            {
                // Reading Width copies the grid column's current width back into m_Width, so a
                // resize made in the grid is kept here even if the column is later detached.
                if (m_DataGridTree != null)
                {
                    m_Width = m_DataGridTree.DataGridView.Columns[m_Index].Width;
                }

                return m_Width; 
            }
            set 
            { 
                m_Width = value;

                if (m_DataGridTree != null)
                {
                    m_DataGridTree.DataGridView.Columns[m_Index].Width = m_Width;
                }
            }
        }

        public bool Visible
        {
            get { return m_Visible; }
            set 
            { 
                m_Visible = value;

                if (m_DataGridTree != null)
                {
                    m_DataGridTree.DataGridView.Columns[m_Index].Visible = m_Visible;
                }
            }
        }

        public SortOrder SortOrder
        {
            get { return m_SortOrder; }
            set 
            {
                m_SortOrder = value;

                if (m_DataGridTree != null)
                {
                    // The sort glyph is written only when the grid column's sort mode is
                    // Programmatic; in any other mode the value is stored but the header is left
                    // unchanged.
                    if (m_DataGridTree.DataGridView.Columns[m_Index].SortMode == DataGridViewColumnSortMode.Programmatic)
                    {
                        m_DataGridTree.DataGridView.Columns[m_Index].HeaderCell.SortGlyphDirection = m_SortOrder;
                    }
                }
            }
        }

        public object Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }

        public int Indent
        {
            get { return m_Indent; }
            set 
            { 
                m_Indent = value;
                // Indent, tree indent, plus/minus, lines, image and context menu have no matching
                // DataGridView column property, so changing one only asks the grid to repaint this
                // column.
                InvalidateDataGridTree();
            }
        }

        public bool ApplyTreeIndent
        {
            get { return m_ApplyTreeIndent; }
            set 
            { 
                m_ApplyTreeIndent = value;
                InvalidateDataGridTree();
            }
        }

        public bool ShowPlusMinus
        {
            get { return m_ShowPlusMinus; }
            set 
            { 
                m_ShowPlusMinus = value;
                InvalidateDataGridTree();
            }
        }

        public bool ShowLines
        {
            get { return m_ShowLines; }
            set 
            { 
                m_ShowLines = value;
                InvalidateDataGridTree();
            }
        }

        public Image Image
        {
            get { return m_Image; }
            set 
            { 
                m_Image = value;
                // The gray copy is rebuilt on every assignment, and a null image clears it.
                m_GrayImage = m_Image != null ? ConvertToGrayScaleImage(m_Image) : null;
                InvalidateDataGridTree();
            }
        }

        internal Image GrayImage
        {
            get { return m_GrayImage; }
            set { m_GrayImage = value; }
        }

        public ContextMenuStrip ContextMenuStrip
        {
            get { return m_ContextMenuStrip; }
            set 
            { 
                m_ContextMenuStrip = value;
                InvalidateDataGridTree();
            }
        }

        internal Color BackgroundColor
        {
            get { return m_BackgroundColor; }
            set { m_BackgroundColor = value; }
        }

        /// <summary>
        /// Does nothing while the column is detached, so the setters can be used before the column
        /// joins a grid.
        /// </summary>
        private void InvalidateDataGridTree()
        {
            if (m_DataGridTree != null)
            {
                m_DataGridTree.DataGridView.InvalidateColumn(m_Index);
            }
        }

        /// <summary>
        /// Draws img into a new bitmap of the same size through a color matrix that sets red, green
        /// and blue each to the same weighted sum of the source red, green and blue, leaving alpha
        /// unchanged. For example, opaque pure red (255,0,0) becomes about (77,77,77).
        /// </summary>
        private Bitmap ConvertToGrayScaleImage(Image img)
        {
            Bitmap bmp = new Bitmap(img.Width, img.Height);
            Graphics g = Graphics.FromImage(bmp);

            // Create the grayscale ColorMatrix
            ColorMatrix grayMatrix = new ColorMatrix(new float[][] 
            {
                    new float[] { 0.3f, 0.3f, 0.3f, 0, 0 },
                    new float[] { 0.59f, 0.59f, 0.59f, 0, 0 },
                    new float[] { .11f, 0.11f, .11f, 0, 0 },
                    new float[] { 0, 0, 0, 1, 0, 0 },
                    new float[] { 0, 0, 0, 0, 1, 0 },
                    new float[] { 0, 0, 0, 0, 0, 1 }
            });

            ImageAttributes attributes = new ImageAttributes();
            attributes.SetColorMatrix(grayMatrix);
            g.DrawImage(
                    img,
                    new Rectangle(0, 0, img.Width, img.Height),
                    0, 0, img.Width, img.Height,
                    GraphicsUnit.Pixel,
                    attributes);

            // Only the Graphics is released; the returned bitmap belongs to the caller, which here
            // is m_GrayImage.
            g.Dispose();

            return bmp;
        }
    }
}
