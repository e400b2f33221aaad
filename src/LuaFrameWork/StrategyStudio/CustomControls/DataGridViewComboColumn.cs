/*
 * Extends a text-box column with one dark-styled SComboBox that the whole column shares. The combo
 * is exposed through ComboBox so hosting code can place it, and GetColumnLocation supplies the
 * horizontal offset for doing so. The column paints the combo's items itself and swallows typed
 * keys. Each selection change in the combo is raised again as the column's own
 * SelectedIndexChanged event, carrying a snapshot of the value, item, text and index.
 * SetDataSource replaces the list, and Dispose releases the combo together with the column.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace StrategyStudio.CustomControls
{
    /// <summary>
    /// DataGridView控件中ComboBox列
    /// </summary>
    public class DataGridViewComboColumn : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// SelectedIndexChange事件代理
        /// </summary>
        public delegate void ComSelectedIndexChangedEventHandler(object sender, ComboSelectedIndexChangedEventArges e);
        /// <summary>
        /// Raised for every selection change in the combo, including a change caused when
        /// SetDataSource binds a new list.
        /// </summary>
        public event ComSelectedIndexChangedEventHandler SelectedIndexChanged;

        /// <summary>
        /// This single instance is created in the constructor and disposed together with the
        /// column.
        /// </summary>
        SComboBox comboBox = null;

        public SComboBox ComboBox
        {
            get { return comboBox; }
        }

        public DataGridViewComboColumn()
        {
            comboBox = new SComboBox();
            comboBox.Size = this.CellTemplate.Size;
            comboBox.ArrowColor = Color.FromArgb(200, 200, 200);
            comboBox.BackColor = Color.FromArgb(64, 64, 64);
            comboBox.BaseColor = comboBox.BackColor;
            comboBox.BorderColor = comboBox.BackColor;
            comboBox.ForbiddenEditSelBg = true;
            comboBox.ForbiddenContentMenu = true;
            comboBox.Font = new Font("arial", 9);
            comboBox.ForeColor = Color.White;
            // Owner drawing hands all item painting to comboBox_DrawItem.
            comboBox.DrawMode = DrawMode.OwnerDrawVariable;
            comboBox.DrawItem += new DrawItemEventHandler(comboBox_DrawItem);
            comboBox.SelectedIndexChanged += new EventHandler(this.comboBox_SelectedIndexChanged);
            comboBox.KeyPress += new KeyPressEventHandler(comboBox_KeyPress);
        }

        void comboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            using (SolidBrush sb = new SolidBrush(e.BackColor))
            {
                // The test requires State to equal Selected exactly. When Selected is combined
                // with other flags such as Focus, the default back color is used instead of the
                // fixed blue.
                if (e.State == DrawItemState.Selected)
                {
                    sb.Color = Color.FromArgb(0, 109, 150);
                }
                e.Graphics.FillRectangle(sb, e.Bounds);
            }

            // Index is -1 when no item is being drawn, for example an empty edit area. The
            // background has already been filled before this check returns.
            if (e.Index < 0 || e.Index >= comboBox.Items.Count)
            {
                return;
            }

            string s = comboBox.Items[e.Index].ToString();
            using (Brush br = new SolidBrush(e.ForeColor))
            {
                e.Graphics.DrawString(s, e.Font, br, e.Bounds);
            }
            
            if (e.State == DrawItemState.Selected)
            {
                e.DrawFocusRectangle();
            }
        }

        /// <summary>
        /// 获取当前列在所包含的DataGridView中的位置
        /// </summary>
        public Point GetColumnLocation()
        {
            if (this.DataGridView == null)
            {
                // A column that is not attached to any grid has no position.
                return Point.Empty;
            }
            int x = 0;
            if (this.DataGridView.RowHeadersVisible)
            {
                x += this.DataGridView.RowHeadersWidth;
            }

            // The loop adds the row header width and the width plus divider of each visible column
            // with a lower Index. With headers of 40 and earlier columns of 100 and 80 with no
            // dividers, x is 220 and the result is (222, 0). Y is always 0, columns are ordered by
            // Index rather than DisplayIndex, and no scroll offset is applied.
            for (int i = 0; i < this.Index; i++)
            {
                if (this.DataGridView.Columns[i].Visible)
                {
                    x += this.DataGridView.Columns[i].Width + this.DataGridView.Columns[i].DividerWidth;
                }
            }
            return new Point(x + 2, 0);
        }

        void comboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every typed character is discarded, so the value can change only by picking from the
            // list.
            e.Handled = true;
        }

        /// <summary>
        /// 设置ComboBox的数据源
        /// </summary>
        /// <param name="dataSource">数据源</param>
        public void SetDataSource(System.Collections.IList dataSource)
        {
            // The handler is detached while the source is cleared, so clearing does not raise
            // SelectedIndexChanged. It is reattached before the new list is bound, so the
            // selection produced by binding is reported. Removing a newly built delegate works
            // because delegates compare equal by target and method.
            comboBox.SelectedIndexChanged -= new EventHandler(this.comboBox_SelectedIndexChanged);
            comboBox.DataSource = null;
            comboBox.SelectedIndexChanged += new EventHandler(this.comboBox_SelectedIndexChanged);
            comboBox.DataSource = dataSource;
        }

        /// <summary>
        /// ComboBox的SelectedIndex事件
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedText is the highlighted text in the combo's edit portion, not necessarily
            // the text of the selected item.
            ComboSelectedIndexChangedEventArges arg = new ComboSelectedIndexChangedEventArges(
                comboBox.SelectedValue, comboBox.SelectedItem, comboBox.SelectedText, comboBox.SelectedIndex);
            this.OnSelectedIndexChanged(arg);
        }

        /// <summary>
        /// 触发SelectedIndexChanged事件
        /// </summary>
        /// <param name="e">触发事件的参数</param>
        protected virtual void OnSelectedIndexChanged(ComboSelectedIndexChangedEventArges e)
        {
            // With no subscribers the change is simply dropped.
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The guard skips a combo that has already been disposed elsewhere. The combo is
                // released only when disposing is true.
                if ((this.comboBox != null) && !this.comboBox.IsDisposed)
                {
                    this.comboBox.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SelectedIndexChanged事件参数
        /// </summary>
        public class ComboSelectedIndexChangedEventArges : EventArgs
        {
            /// <summary>
            /// 部件的选中值
            /// </summary>
            public readonly object SelectedValue;
            /// <summary>
            /// 部件的选中项
            /// </summary>
            public readonly object SelectedItem;
            /// <summary>
            /// 部件的选中的值的文本
            /// </summary>
            public readonly string SelectedText;
            /// <summary>
            /// 部件的选中值的Index
            /// </summary>
            public readonly int SelectedIndex;

            /// <summary>
            /// 构造函数
            /// </summary>
            /// <param name="selectedValue">部件的选中值</param>
            /// <param name="selectedItem">部件的选中行</param>
            /// <param name="selectedText">部件的选中值的文本</param>
            /// <param name="selectedIndex">部件的选中值的Index</param>
            public ComboSelectedIndexChangedEventArges(object selectedValue, object selectedItem, string selectedText, int selectedIndex)
            {
                // The values are captured at the moment of the change and cannot be altered later,
                // because every field is readonly.
                this.SelectedValue = selectedValue;
                this.SelectedItem = selectedItem;
                this.SelectedText = selectedText;
                this.SelectedIndex = selectedIndex;
            }
        }
    }
}
