/*
 * Shows the rows of a DataView's table as detail items, with one list column for each table column
 * named in the HeaderColumn map. Assigning DataSource rebuilds the headers, and each header
 * carries a sorter picked from its table column's type. It then fills one item per row, sizes the
 * columns to their widest measured text, and sets check marks from the optional CheckBoxColumn.
 * Reading DataSource writes the check marks back into the rows. Clicking a header switches the
 * sort order and installs that header as the item sorter.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace ZentaTix.Windows.Framework.Controls.ListView
{
    [Serializable()]
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(ZentaTixListView))]
    [Designer(typeof(ListViewDesigner))]
    /// <summary>
    /// ListView für ZentaTix.
    /// </summary>
    public class ZentaTixListView : System.Windows.Forms.ListView
    {
        /// <summary>
        /// Container für die verwendeten Komponenten.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The view last given to DataSource, returned by the getter after the check states have
        /// been written into its rows.
        /// </summary>
        private System.Data.DataView m_dv = null;
        /// <summary>
        /// Name of the table column that holds each row's check state as 1 or 0. An empty string
        /// means no check state is read or written back.
        /// </summary>
        private string m_sCheckBoxColumn = "";

        /// <summary>
        /// Keys are table column names that get a list column, and values are their header texts,
        /// which are cast to string when the headers are built.
        /// </summary>
        private Hashtable m_hColumn = new Hashtable(); //colums visible

        public ZentaTixListView()
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();

            // Both constructors end here, so the details layout and the header click handler are
            // set up however the control is created.
            Initialize();
        }

        public ZentaTixListView(System.ComponentModel.IContainer container)
        {
            ///
            /// Erforderlich für die Windows.Forms-Klassenkompositions-Designerunterstützung
            ///
            container.Add(this);
            InitializeComponent();

            Initialize();
        }

        /// <summary>
        /// Stellt die von der Ressource verwendeten Bereinigungen bereit.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Komponenten-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        private void Initialize()
        {
            this.View = System.Windows.Forms.View.Details;
            this.LabelWrap = false;
            this.HideSelection = false;
            this.FullRowSelect = true;
            this.Columns.Clear();

            this.ColumnClick += new ColumnClickEventHandler(ZentaTixListView_ColumnClick);
        }

        /// <summary>
        /// Must be filled before DataSource is assigned, because the setter builds columns and
        /// items from it. Later changes only take effect on the next assignment.
        /// </summary>
        [ReadOnly(false)]
        public Hashtable HeaderColumn
        {
            get
            {
                return m_hColumn;
            }
            set
            {
                m_hColumn = value;
            }
        }

        /// <summary>
        /// Set this before DataSource so the setter can read check states. Each row's value in this
        /// column must be DBNull or convertible to Int32.
        /// </summary>
        public string CheckBoxColumn
        {
            get
            {
                return m_sCheckBoxColumn;
            }
            set
            {
                m_sCheckBoxColumn = value;
            }
        }

        public DataView DataSource
        {
            get
            {
                // Check state is written back as 1 or 0 into CheckBoxColumn of each item's row
                // before the view is returned, so callers read the current checks.
                if (m_sCheckBoxColumn != "")
                {
                    ListViewItem li = null;
                    for (int i = 0; i < this.Items.Count; i++)
                    {
                        li = this.Items[i];
                        if (li.Tag is DataRow)
                        {
                            DataRow dr = (DataRow)li.Tag;
                            dr[m_sCheckBoxColumn] = li.Checked ? 1 : 0;
                        }
                    }
                }
                return m_dv;
            }
            set
            {
                // A null assignment is ignored and keeps the previous view and items.
                if (value == null)
                    return;

                m_dv = value;
                DataColumn dtClmn = null;

                //setup columns
                CreateListViewColumns(m_dv);

                // Columns are built first because Data2Listview measures each value against
                // Columns[i].
                DataBinding(value);
                //get checked items
                if (m_sCheckBoxColumn != "")
                {
                    ListViewItem li = null;
                    for (int i = 0; i < this.Items.Count; i++)
                    {
                        li = this.Items[i];
                        if (li != null)
                        {
                            DataRow dr = li.Tag as DataRow;
                            if (dr != null)
                            {
                                // Items are freshly created and unchecked after binding, so only
                                // rows holding 1 get a check. DBNull, 0 or a value such as 2 stays
                                // unchecked.
                                if (dr[m_sCheckBoxColumn] != DBNull.Value && Convert.ToInt32(dr[m_sCheckBoxColumn]) == 1)
                                {
                                    li.Checked = true;
                                }
                            }
                        }
                    }
                }
                this.Refresh();
            }
        }

        private void DataBinding(DataView dvData)
        {
            // A table without rows clears the items and returns, leaving the sorter in place.
            if (dvData.Table.Rows.Count < 1)
            {
                this.Items.Clear();
                return;
            }

            // BeginUpdate and EndUpdate hold off repainting while every item is recreated.
            BeginUpdate();


            //init items
            this.Items.Clear();

            // Items come from dvData.Table.Rows, so they follow the table's row order rather than
            // the view's Sort or RowFilter.
            Data2Listview(dvData.Table);

            //fill listview items

            AdjustColumnWidths();

            //kill the sorter
            this.ListViewItemSorter = null;

            EndUpdate();
        }

        /// <summary>
        /// Takes widths from LargestSize, which Data2Listview raised to the widest measured header
        /// or cell text of each column. A column keeps its width unless PreviousWidth is 0 or still
        /// equals Width.
        /// </summary>
        private void AdjustColumnWidths()
        {
            string strText = string.Empty;

            foreach (Sorting.SortableListviewColumnHeader colToWorkOn in this.Columns)
            {
                //only update widths if the width is the default SortableListviewColumnHeader required width
                //NOTE: this condition can't be less restrictive because we can't
                //      determine if the user has resized the columns (well, actually
                //      we could by making notes of the widths in the resize events)
                if (colToWorkOn.PreviousWidth == colToWorkOn.Width || colToWorkOn.PreviousWidth == 0)
                {
                    // Convert.ToInt32 rounds the float, so 104.6 becomes 105. The applied width is
                    // stored in PreviousWidth, the value the condition above compares against.
                    colToWorkOn.Width = Convert.ToInt32(colToWorkOn.LargestSize);
                    colToWorkOn.PreviousWidth = colToWorkOn.Width;
                }
            }
        }

        /// <summary>
        /// Measures how far the text reaches when drawn in the given font inside a 1000 by 1000
        /// box, then adds 25 pixels of padding. For example, text ending at 80 returns 105.
        /// </summary>
        private float MeasureDisplayStringWidth(Graphics graphics, string text,
            Font font)
        {
            
            System.Drawing.StringFormat format = new System.Drawing.StringFormat();
            System.Drawing.RectangleF rect = new System.Drawing.RectangleF(0, 0, 1000, 1000);
            // A single range covers the whole string, so regions[0] bounds all of it.
            format.SetMeasurableCharacterRanges(new CharacterRange[]{new CharacterRange(0,text.Length)});
            System.Drawing.Region[] regions = new System.Drawing.Region[1];

            regions = graphics.MeasureCharacterRanges(text, font,rect,format);
            rect = regions[0].GetBounds(graphics);

            return rect.Right + 25;
        }

        private void Data2Listview(DataTable dt)
        {
            // Only table columns in the header map have a list column, in the same order, so the
            // index i walks the list columns over the mapped table columns alone.
            Debug.Assert(dt.Columns.Count >= this.Columns.Count,
                string.Format("Columncount < listview columncount"));

            ListViewItem li = null;
            // One Graphics object from CreateGraphics serves every measurement in this pass.
            Graphics grafics = this.CreateGraphics();
            string strVal = string.Empty;
            foreach (DataRow dr in dt.Rows)
            {
                int i = 0;
                ArrayList itemValues = new ArrayList();
                Sorting.SortableListviewColumnHeader columnHeader = null;
                float width = 0;
                float widthHeader = 0;
                float largestWidth = 0;
                int textLen = 0;

                foreach (DataColumn dc in dt.Columns)
                {
                    if (!m_hColumn.Contains(dc.ColumnName))
                        continue;

                    // Cell values are shown as trimmed strings, so a DBNull cell shows as empty
                    // text.
                    strVal = dr[dc].ToString().Trim();
                    itemValues.Add(strVal);
                    columnHeader = (Sorting.SortableListviewColumnHeader)Columns[i];

                    // The header is measured for every cell, so LargestSize ends at least at the
                    // header's padded width.
                    widthHeader = MeasureDisplayStringWidth(grafics,columnHeader.Text, Font);

                    textLen = strVal.Length;
                    if (strVal.Trim() != string.Empty)
                    {
                        width = MeasureDisplayStringWidth(grafics , strVal , Font);

                        // Example: a header measuring 60 and a value measuring 90 give 90.
                        // LargestSize only rises, so a later, shorter value leaves it at 90.
                        largestWidth = widthHeader;
                        if (width > widthHeader)
                        {
                            largestWidth = width;
                        }
                        else
                        {
                            largestWidth = widthHeader;
                        }

                        if (largestWidth > columnHeader.LargestSize)
                        {
                            columnHeader.LargestSize = largestWidth;
                        }
                    }
                    else
                    {
                        largestWidth = widthHeader;
                        if (largestWidth > columnHeader.LargestSize)
                        {
                            columnHeader.LargestSize = largestWidth;
                        }
                    }

                    i++;
                }

                // The first array element becomes the item text and the rest become sub-items, in
                // list column order.
                string[] sArray = (string[])itemValues.ToArray(typeof(string));

                li = new ListViewItem(sArray);
                // Tag keeps the source row, which the DataSource getter and setter use to read and
                // write check states.
                li.Tag = dr;
                this.Items.Add(li);
            }
        }

        /// <summary>
        /// Chooses a sorter from the column's DataType: string, int, decimal or double (both use
        /// the double sorter), or DateTime. Any other type throws NotImplementedException.
        /// CreateListViewColumns calls this for every table column, mapped or not, so a single
        /// unsupported column anywhere in the table makes the DataSource assignment throw.
        /// </summary>
        private Sorting.SortableListviewColumnHeader getSortableListviewColumnHeader(DataColumn dataColumn)
        {
            Type eType = dataColumn.DataType;

            Sorting.SortableListviewColumnHeader sHeader;
            sHeader = new Sorting.SortableListviewColumnHeader();
            String strToolTip = string.Empty;

            if (eType == typeof(String))//Catalog item
            {
                sHeader.ListviewSorter = new Sorting.ListViewTextCaseInsensitiveSorter();
                return sHeader;
            }

            if (eType == typeof(int))//12
            {
                sHeader.ListviewSorter = new Sorting.ListViewInt32Sorter();
                return sHeader;
            }

            if (eType == typeof(Decimal) || eType == typeof(double))
            { //16.56
                sHeader.ListviewSorter = new Sorting.ListViewDoubleSorter();
                return sHeader;
            }

            if (eType == typeof(DateTime))//3.7.2005
            {
                sHeader.ListviewSorter = new Sorting.ListViewDateSorter();
                return sHeader;
            }

            String message = String.Format("Type [{0}] is not implemented for sorting", dataColumn.DataType);
            throw new NotImplementedException(message);
        }

        private void CreateListViewColumns(DataView dv)
        {
            // The array is sized by the map count and filled in table column order, so Columns[i]
            // matches the i-th mapped table column that Data2Listview walks.
            ColumnHeader[] chCol = new ColumnHeader[m_hColumn.Count];
            ColumnHeader ch = null;

            this.Columns.Clear();
            int idx = 0;

            foreach (DataColumn dc in dv.Table.Columns)
            {
                ch = getSortableListviewColumnHeader(dc);

                if (m_hColumn.Contains(dc.ColumnName))
                {
                    // A mapped column named ismapped gets width 0, so its values stay in the items
                    // but out of sight.
                    if (dc.ColumnName == "ismapped")
                    {
                        ch.Text = "ismapped";
                        ch.Width = 0;
                    }
                    else
                    {
                        ch.Text = (string)m_hColumn[dc.ColumnName];
                        ch.Width = 150;
                    }

                    ch.TextAlign = HorizontalAlignment.Left;
                    ch.Tag = dc.ColumnName;

                    chCol[idx] = ch;
                    idx++;
                }
            }

            this.Columns.AddRange(chCol);
        }

        /// <summary>
        /// ColumnHeader clicked. Sorting is done there :)
        /// </summary>
        private void ZentaTixListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            System.Windows.Forms.ListView lst = sender as System.Windows.Forms.ListView;
            Sorting.SortableListviewColumnHeader chk = lst.Columns[e.Column] as Sorting.SortableListviewColumnHeader;

            // The sort order cycles None to Ascending, Ascending to Descending, and Descending
            // back to Ascending. Three clicks therefore give Ascending, Descending, Ascending.
            if (lst.Sorting == SortOrder.None)
            {
                lst.Sorting = SortOrder.Ascending;
            }
            else if (lst.Sorting == SortOrder.Ascending)
            {
                lst.Sorting = SortOrder.Descending;
            }
            else
            {
                lst.Sorting = SortOrder.Ascending;
            }

            // Column must be set before the header is installed, because assigning
            // ListViewItemSorter sorts the items at once with the header as the comparer.
            chk.Column = e.Column;
            this.ListViewItemSorter = chk;
        }
    }
}
