/*
 * Handles how the BaseDGV grid looks and how changed values flash. Conditional cell colors come
 * from three-token expressions evaluated against each row. Group rows get drawn plus/minus
 * buttons. Column headers are drawn either as gradient cells or, when a header tree is configured,
 * as nested multi-level blocks painted from each leaf column up to its parents. A timer tick walks
 * the displayed rows and counts down each glitter cell's FlashCount, alternating highlight and
 * restore colors. OnRowsAdded registers each new row in dataDic and summaryRowDic, compares its
 * old and new data rows to start flashes, and applies the disable filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using log4net;
using LuaInterface;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SMGui.Common;

namespace LuaFrameWork.SMGui.CustomerControls
{
    /// <summary>
    /// 基础的表格控件,提供了一些通用的功能
    /// 1、绘制表头时候的颜色形式
    /// 2、点击列标题时候的比较运算(数字的比较和字符串的比较)
    /// </summary>
    public partial class BaseDGV : DataGridView
    {
        /// <summary>
        /// 为每个要显示的单元格提供填充处理的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessCellByTableCondition(System.Windows.Forms.DataGridViewCellFormattingEventArgs e, TableCondition tableCondition, out bool isSetForeColor, out bool isSetBackColor)
        {
            // In disable mode a disabled glitter cell gets no condition color: both out flags come
            // back true before any condition is evaluated, and this early return happens outside
            // the lock.
            if (tableInformation.disableMode)
            {
                if (Columns[e.ColumnIndex] is CustomerGlitterColumn)
                {
                    // The cast assumes that a cell in a CustomerGlitterColumn is a
                    // CustomerGlitterCell.
                    CustomerGlitterCell tempCell = (CustomerGlitterCell)Rows[e.RowIndex].Cells[e.ColumnIndex];
                    if (!tempCell.Enabled)
                    {
                        isSetBackColor = true;
                        isSetForeColor = true;
                        return;
                    }
                }

            }

            // Both flags are reset inside the lock, so every evaluated call starts from "nothing
            // set" unless a branch below writes a color.
            lock (tableconditionlock)
            {
                isSetForeColor = false;
                isSetBackColor = false;
                // 判断条件是否为真
                string expressionStr = tableCondition.BoolExpression.Trim();
                // Only expressions that split into exactly three space-separated tokens, such as
                // "price > 10", are evaluated; a doubled space yields an empty token and a
                // different count, so such a condition is silently skipped.
                string[] result = expressionStr.Split(' ');

                if (result.Length == 3)
                {
                    // Guards against a formatting event for a row index that no longer exists in
                    // Rows.
                    if (Rows.Count <= e.RowIndex)
                    {
                        return;
                    }
                    // GetActionFilterResult evaluates the whole expression string against the
                    // values of this row.
                    bool isTrue = GetActionFilterResult(expressionStr, Rows[e.RowIndex]);
                    if (isTrue)
                    {
                        // With Fields4Change, colors are written to the named cells' own Style in
                        // this row, so they stay on those cells after this formatting pass, unlike
                        // the last branch below, which only touches e.CellStyle for the cell being
                        // formatted.
                        if (tableCondition.Fields4Change != null && tableCondition.Fields4Change.Length > 0)
                        {
                            foreach (string item in tableCondition.Fields4Change)
                            {
                                // An empty color means "not configured"; the back color and the
                                // text color are each applied and flagged independently of the
                                // other.
                                if (tableCondition.BackColorForTrue != Color.Empty
                                    || tableCondition.ColorForTrue != Color.Empty)
                                {
                                    if (tableCondition.BackColorForTrue != Color.Empty)
                                    {
                                        // Cells[item] looks up the column by name, so each entry
                                        // of Fields4Change has to name a column of this grid.
                                        Rows[e.RowIndex].Cells[item].Style.BackColor = tableCondition.BackColorForTrue;
                                        isSetBackColor = true;
                                    }
                                    if (tableCondition.ColorForTrue != Color.Empty)
                                    {
                                        Rows[e.RowIndex].Cells[item].Style.ForeColor = tableCondition.ColorForTrue;
                                        isSetForeColor = true;
                                    }
                                }
                            }
                        }
                        else if (tableCondition.LuaFunction != null && tableCondition.LuaFunction.Length > 0)
                        {
                            // 使用Lua进行逻辑表达式的处理
                            BaseForm.GetDialogWorkSpace(m_guid).LuaTools.ExecuteFunction(tableCondition.LuaFunction);
                        }
                        else
                        {
                            // Reached only when neither Fields4Change nor a Lua function is
                            // configured; the Lua branch above runs the function in the dialog
                            // workspace of m_guid and leaves both flags false.
                            if (tableCondition.BackColorForTrue != Color.Empty
                                || tableCondition.ColorForTrue != Color.Empty)
                            {
                                if (tableCondition.BackColorForTrue != Color.Empty)
                                {
                                    // Only the style used for this one formatting pass changes, so
                                    // the color follows the condition again each time the cell is
                                    // formatted.
                                    e.CellStyle.BackColor = tableCondition.BackColorForTrue;
                                    isSetBackColor = true;
                                }
                                if (tableCondition.ColorForTrue != Color.Empty)
                                {
                                    e.CellStyle.ForeColor = tableCondition.ColorForTrue;
                                    isSetForeColor = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 绘制分组收缩按钮，使其更美观
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BaseDGV_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Column header cells (row -1) and row header cells (column -1) are left to the
            // default painting.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            // The drawn group buttons are only used while isSortByKey() is false and the table is
            // configured with IsGroupRow.
            if (!isSortByKey())
            {
                if (tableInformation.IsGroupRow)
                {
                    // Cells of the column named "image" hold the text "plus" or "minus"; for any
                    // other value only the background is painted.
                    if (this.Columns[e.ColumnIndex].Name == "image")
                    {
                        // The pen is disposed at the end of the using block, after both strokes
                        // are drawn.
                        using (Pen myPen = new Pen(Color.Black, 1))
                        {
                            if (Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "plus")
                            {
                                e.PaintBackground(e.CellBounds, false);
                                // The button sits in the middle half of the cell: for a 20×20 cell
                                // at (0,0) it is the rectangle at (5,5) with size 10×10.
                                ControlPaint.DrawButton(e.Graphics, new Rectangle(
                                    e.CellBounds.X + e.CellBounds.Width / 4,
                                    e.CellBounds.Y + e.CellBounds.Height / 4,
                                    e.CellBounds.Width / 2,
                                    e.CellBounds.Height / 2), ButtonState.Normal);

                                // Horizontal stroke of the sign; for the same 20×20 cell it runs
                                // from x=6 to x=12 at y=9.
                                e.Graphics.DrawLine(myPen,
                                    e.CellBounds.X + e.CellBounds.Width / 4f + 1,
                                    e.CellBounds.Y + e.CellBounds.Height / 2f - 1,
                                    e.CellBounds.X + e.CellBounds.Width * 3f / 4 - 3,
                                    e.CellBounds.Y + e.CellBounds.Height / 2f - 1);
                                // Vertical stroke that turns the minus into a plus; for a 20×20
                                // cell it runs from y=6 to y=12 at x=9.
                                e.Graphics.DrawLine(myPen,
                                    e.CellBounds.X + e.CellBounds.Width / 2f - 1,
                                    e.CellBounds.Y + e.CellBounds.Height / 4 + 1,
                                    e.CellBounds.X + e.CellBounds.Width / 2f - 1,
                                    e.CellBounds.Y + e.CellBounds.Height * 3f / 4 - 3);
                            }
                            else if (Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "minus")
                            {
                                e.PaintBackground(e.CellBounds, false);
                                ControlPaint.DrawButton(e.Graphics, new Rectangle(
                                    e.CellBounds.X + e.CellBounds.Width / 4,
                                    e.CellBounds.Y + e.CellBounds.Height / 4,
                                    e.CellBounds.Width / 2,
                                    e.CellBounds.Height / 2), ButtonState.Normal);

                                // Minus draws only the horizontal stroke, with the same
                                // coordinates as in the plus case.
                                e.Graphics.DrawLine(myPen,
                                    e.CellBounds.X + e.CellBounds.Width / 4f + 1,
                                    e.CellBounds.Y + e.CellBounds.Height / 2f - 1,
                                    e.CellBounds.X + e.CellBounds.Width * 3f / 4 - 3,
                                    e.CellBounds.Y + e.CellBounds.Height / 2f - 1);
                            }
                            else
                            {
                                e.PaintBackground(e.CellBounds, false);
                            }
                        }
                        // Marking the event handled stops the grid from drawing the cell's text
                        // ("plus" or "minus") over the button, and applies to every cell of the
                        // image column.
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// 重新调用绘图事件，重新绘制表头
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BaseDGV_Resize(object sender, EventArgs e)
        {
            // Forces a full repaint so that custom-drawn headers are redrawn at the new size.
            this.Invalidate();

            // sc ends up holding the current ScrollBars value; the if chain only copies it.
            ScrollBars sc = ScrollBars.Both;
            if (this.ScrollBars == ScrollBars.None)
            {
                sc = ScrollBars.None;
            }
            else if (this.ScrollBars == ScrollBars.Horizontal)
            {
                sc = ScrollBars.Horizontal;
            }
            else if (this.ScrollBars == ScrollBars.Vertical)
            {
                sc = ScrollBars.Vertical;
            }
            // Cycling through None and Both before restoring the saved value makes the grid lay
            // out its scroll bars again for the new size.
            this.ScrollBars = ScrollBars.None;
            this.ScrollBars = ScrollBars.Both;
            this.ScrollBars = sc;
        }

        /// <summary>
        /// 委托事件，触发控件重绘
        /// 下拉框的绘制的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BaseDGV_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // 这个MSDN上面的解释：取得一个值，该值指示是否表格中的当前单元格具有尚未提交的更改
            if (this.IsCurrentCellDirty && this.CurrentCell != null && this.CurrentCell is DataGridViewCheckBoxCell)
            {
                // Committing at once makes a check box click take effect immediately instead of
                // when the cell loses focus, so value-changed handling runs on the click itself.
                this.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
            #region 选中执行脚本命令
            // 当单元格改变，以后可以执行一个Lua的脚本
            if (CurrentCell.ColumnIndex >= 0)
            {
                // The column name is the key into tableInformation.HeadName, so a displayed column
                // is expected to have a header entry there.
                string fieldName = this.Columns[CurrentCell.ColumnIndex].Name;

                string cellChangedExecLua = tableInformation.HeadName[fieldName].CellChangedExecLua;
                // A column configured with a CellChangedExecLua script also commits every pending
                // change at once, so the script can react as soon as the value changes; an empty
                // string means no script.
                if (this.IsCurrentCellDirty && cellChangedExecLua != "")
                {
                    this.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }

            #endregion 选中执行脚本命令
        }

        /// <summary>
        /// 处理数据绑定的异常
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BaseDGV_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling this event keeps the grid from showing its default error dialog; the
            // exception and the cell position are only written to the log.
            log.Warn("DataError: ", e.Exception);
            log.WarnFormat("RowIndex={0},ColumnIndex={1}", e.RowIndex, e.ColumnIndex);
        }

        /// <summary>
        /// 根据dgv的样式获取对应数据集(便于数据导入excel或者接口生成数据等功能)
        /// </summary>
        /// <returns>
        /// 与样式信息一致，且同时包括一个_number列的新表格
        /// _number的数据主键在tableconfig中配置
        /// </returns>
        public DataTable GetTableSource()
        {
            // 按照dgv 的表头在dt中增加列信息,并为_number添加对应的列
            DataTable dt = new DataTable();
            // Table columns follow the key order of HeadName; each "number" column (compared
            // case-insensitively) gets a twin column named key + "_number" of type Double, added
            // right after it.
            foreach (string key in tableInformation.HeadName.Keys)
            {
                dt.Columns.Add(key, typeof(string));
                if (tableInformation.HeadName[key].ColumnDataType.ToLower() == "number")
                {
                    dt.Columns.Add(key + "_number", typeof(Double));
                }
            }

            // Hidden rows are skipped, so the table mirrors only the rows the grid currently
            // shows.
            foreach (DataGridViewRow dgvrow in Rows)
            {
                if (dgvrow != null && dgvrow.Visible)
                {
                    DataRow datarow = dt.NewRow();
                    foreach (string key in tableInformation.HeadName.Keys)
                    {
                        // A header key with no grid column leaves both of its fields in the new
                        // row at DBNull.
                        if (Columns.Contains(key))
                        {
                            // Null cell values become empty strings, never null.
                            datarow[key] = (dgvrow.Cells[key].Value != null) ? dgvrow.Cells[key].Value.ToString() : string.Empty;
                            if (tableInformation.HeadName[key].ColumnDataType.ToLower() == "number")
                            {
                                double doubleValue = 0;
                                // A failed parse leaves 0: "12.5" yields 12.5, while "" or "abc"
                                // yields 0; parsing follows the current culture.
                                double.TryParse(datarow[key].ToString(), out doubleValue);
                                datarow[key + "_number"] = doubleValue;
                            }
                        }
                    }
                    // Rows are added in the grid's current row order.
                    dt.Rows.Add(datarow);
                }
            }
            return dt;
        }

        #region 绘制表头的颜色和形状
        /// <summary>
        /// 为每个要显示的单元格提供填充处理的事件
        /// </summary>
        /// <param name="e"></param>
        /// 在此事件提供填充的处理
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            // A header tree in GridMutiHead takes precedence over the gradient settings;
            // PaintingMutiHead decides per cell how it is painted.
            if (tableInformation.GridMutiHead != null && tableInformation.GridMutiHead.myColHeaderTreeView != null)
            {
                PaintingMutiHead(e);
            }
            else
            {
                // Without headGradientColor every cell, headers included, is painted by the base
                // class.
                if (headGradientColor == null)
                {
                    // 列标题颜色为正常颜色
                    base.OnCellPainting(e);
                    return;
                }

                // RowIndex -1 covers every column header cell, including the top-left corner cell
                // whose ColumnIndex is also -1.
                if (e.RowIndex == -1)
                {
                    drawColumnAndRow(e);
                    e.Handled = true;
                    return;
                }

                // Row header cells get the same gradient as the column headers.
                if (e.ColumnIndex < 0 && e.RowIndex >= 0)
                {
                    drawColumnAndRow(e);
                    e.Handled = true;
                    return;
                }
                // Ordinary data cells fall through to the default painting, which raises the
                // CellPainting event for attached handlers.
                base.OnCellPainting(e);
            }
        }

        /// <summary>
        /// 为每个要显示的单元格提供填充处理的事件
        /// </summary>
        /// <param name="e"></param>
        private void PaintingMutiHead(DataGridViewCellPaintingEventArgs e)
        {
            // Row header cells and the top-left cell keep the default painting.
            if (e.ColumnIndex < 0)//左上角Cell不绘制
            {
                base.OnCellPainting(e);
                return;
            }

            // A single-level tree needs no stacked blocks, so the normal header painting is used.
            if (tableInformation.GridMutiHead.TreeNodeLevels == 1)
            {
                //只有复线表头，但层次只有1层
                base.OnCellPainting(e);
                return;
            }

            // Only header cells are custom painted; data rows go to the default painting below.
            if (e.RowIndex == -1)
            {
                if (tableInformation.GridMutiHead.myColHeaderTreeView != null)
                {
                    // A level count of 0 is treated as "not yet computed"; the header height is
                    // replaced by the value myNodeLevels returns for the current height.
                    if (tableInformation.GridMutiHead.TreeNodeLevels == 0)//计算节点的最大层数
                    {
                        ColumnHeadersHeight = tableInformation.GridMutiHead.myNodeLevels(ColumnHeadersHeight);
                    }
                    // TreeColLists is indexed by column index, one leaf node per column; columns
                    // past its end keep the default header.
                    if (e.ColumnIndex < tableInformation.GridMutiHead.TreeColLists.Count)
                    {
                        // A missing sort arrow color is replaced by blue in the shared settings,
                        // so that default stays for later paints.
                        if (tableInformation.GridMutiHead.SortIndicateColor == Color.Empty)
                            tableInformation.GridMutiHead.SortIndicateColor = Color.Blue;
                        // Painting starts at the leaf node of this column and climbs to its
                        // ancestors inside PaintUnitHeader; a level count of 0 paints nothing.
                        PaintUnitHeader(tableInformation.GridMutiHead.TreeColLists[e.ColumnIndex], e, tableInformation.GridMutiHead.TreeNodeLevels, tableInformation.GridMutiHead.SortIndicateColor);

                        // Handled stops the base header text and sort glyph from being drawn over
                        // the custom blocks.
                        e.Handled = true;
                    }
                    else
                    {
                        base.OnCellPainting(e);
                    }
                }
                else
                {
                    base.OnCellPainting(e);
                }
            }
            else
            {
                base.OnCellPainting(e);
            }
        }

        /// <summary>
        /// 对某一列的每个表头区域按照设定的颜色区域设置其表头背景色
        /// </summary>
        /// <param name="e"></param>
        /// <param name="uhRectangle"></param>
        /// <param name="node"></param>
        /// <param name="sortIndicateColor"></param>
        private void DGVHeadFillRectangle(DataGridViewCellPaintingEventArgs e, RectangleF uhRectangle, TreeNode node, Color sortIndicateColor)
        {
            // Fill priority: the node's own gradient, then the node's own back color, then the
            // grid-wide gradient when one is set, otherwise the header cell's back color.
            if (this.headGradientColor != null)
            {
                // A non-null node.Tag is cast to MutiHeadNote, so Tag has to hold that type for
                // header nodes.
                if (node.Tag != null && ((StrategyMonitor.SMGui.Common.MutiHeadNote)node.Tag).HeadGradientColor != null)
                {
                    DrawGradientRect(uhRectangle, ((StrategyMonitor.SMGui.Common.MutiHeadNote)node.Tag).HeadGradientColor, e);
                }
                else if (node.Tag != null && ((StrategyMonitor.SMGui.Common.MutiHeadNote)node.Tag).NoteBackColor != Color.Empty)
                {
                    DrawSigleColorRect(uhRectangle, ((StrategyMonitor.SMGui.Common.MutiHeadNote)node.Tag).NoteBackColor, e);
                }
                else
                {
                    DrawGradientRect(uhRectangle, headGradientColor, e);
                }
            }
            else
            {
                if (node.Tag != null && ((StrategyMonitor.SMGui.Common.MutiHeadNote)node.Tag).HeadGradientColor != null)
                {
                    DrawGradientRect(uhRectangle, ((StrategyMonitor.SMGui.Common.MutiHeadNote)node.Tag).HeadGradientColor, e);
                }
                else if (node.Tag != null && ((StrategyMonitor.SMGui.Common.MutiHeadNote)node.Tag).NoteBackColor != Color.Empty)
                {
                    DrawSigleColorRect(uhRectangle, ((StrategyMonitor.SMGui.Common.MutiHeadNote)node.Tag).NoteBackColor, e);
                }
                else
                {
                    // Without any gradient the fill falls back to the back color of the header
                    // cell's style.
                    DrawSigleColorRect(uhRectangle, e.CellStyle.BackColor, e);
                }
            }
        }

        /// <summary>
        /// 渐变色区域绘制
        /// </summary>
        /// <param name="uhRectangle"></param>
        /// <param name="headGradientColor"></param>
        /// <param name="e"></param>
        private void DrawGradientRect(RectangleF uhRectangle, GradientBrush headGradientColor, DataGridViewCellPaintingEventArgs e)
        {
            // The brush spans the block, running from BackBeginColor toward BackEndColor at the
            // configured Angle.
            using (LinearGradientBrush myGradientBrush = new LinearGradientBrush(uhRectangle, headGradientColor.BackBeginColor, headGradientColor.BackEndColor, headGradientColor.Angle))
            {
                // A triangular blend with focus 0.5 puts the end color in the middle and the begin
                // color at both edges.
                myGradientBrush.SetBlendTriangularShape(0.5f);

                // Coordinates are truncated to integers for the fill and for the border.
                Rectangle fillRectangle = new Rectangle((int)uhRectangle.X, (int)uhRectangle.Y, (int)uhRectangle.Width, (int)uhRectangle.Height);
                e.Graphics.FillRectangle(myGradientBrush, fillRectangle);
                // The etched 3D border separates adjacent header blocks.
                ControlPaint.DrawBorder3D(e.Graphics, fillRectangle, Border3DStyle.Etched);
            }
        }

        /// <summary>
        /// 单色区域绘制
        /// </summary>
        /// <param name="uhRectangle"></param>
        /// <param name="ColumnBackColor"></param>
        /// <param name="e"></param>
        private void DrawSigleColorRect(RectangleF uhRectangle, Color ColumnBackColor, DataGridViewCellPaintingEventArgs e)
        {
            // Plain fill with no border, unlike the gradient version.
            using (SolidBrush brush = new SolidBrush(ColumnBackColor))
            {
                e.Graphics.FillRectangle(brush, uhRectangle);
            }
        }

        /// <summary>
        /// 表头的原理，绘制树各节点对应的表头
        /// </summary>
        /// <param name="node"></param>
        /// <param name="e"></param>
        /// <param name="rectNum"></param>
        /// 节点的Tag描述了节点测的属性，如节点的名字，提示内容，字体颜色等
        /// 按照节点的左右邻节点，判断树节点所处的位置，标识列的边界。
        public void PaintUnitHeader(TreeNode node, DataGridViewCellPaintingEventArgs e, int level, Color sortIndicateColor)
        {
            // level counts how many more tree levels this call chain may paint; at 0 nothing is
            // drawn, which also ends the climb to parent nodes.
            if (level == 0) return;
            SolidBrush GridBrush = new SolidBrush(this.GridColor);
            Pen GridLinePen = new Pen(GridBrush);

            #region 绘制表头

            // A leaf block is as wide as its visible column, and a parent block spans the widths
            // of all its visible leaf columns.
            int HeaderWidth = GetUnitHeaderWidth(node);

            RectangleF UnitHeadRectangle;
            StringFormat format = new StringFormat();
            // TreeCellHeight is the height of one header level, and TreeNodeLevels is the depth of
            // the tree.
            int uHeight = tableInformation.GridMutiHead.TreeCellHeight;
            int TreeLevel = tableInformation.GridMutiHead.TreeNodeLevels;
            // Set format of string.
            format.Alignment = StringAlignment.Center;
            // 计算矩形区域
            if (node.Nodes.Count == 0)
            {
                // A leaf reaches from its own level to the bottom of the header: with uHeight 20
                // and 3 levels, a leaf at Level 1 starts 20 pixels down and is 20*2-1=39 high; the
                // first column keeps its full width, while the others lose one pixel for the grid
                // line.
                if (e.ColumnIndex == 0)
                {
                    UnitHeadRectangle = new Rectangle(e.CellBounds.Left,
                        e.CellBounds.Top + node.Level * uHeight,
                        HeaderWidth,
                        uHeight * (TreeLevel - node.Level) - 1);
                }
                else
                {
                    UnitHeadRectangle = new Rectangle(e.CellBounds.Left,
                        e.CellBounds.Top + node.Level * uHeight,
                        HeaderWidth - 1,
                        uHeight * (TreeLevel - node.Level) - 1);
                }
            }

            else
            {
                // A parent node occupies exactly one level row at its depth, starting at this
                // cell's left edge.
                UnitHeadRectangle = new Rectangle(e.CellBounds.Left,
                    e.CellBounds.Top + node.Level * uHeight,
                    HeaderWidth - 1,
                    uHeight - 1);
            }
            //Fill the rectangle.
            DGVHeadFillRectangle(e, UnitHeadRectangle, node, sortIndicateColor);
            // Grid line under the bottom of each block.
            e.Graphics.DrawLine(GridLinePen, UnitHeadRectangle.Left, UnitHeadRectangle.Bottom,
                UnitHeadRectangle.Right, UnitHeadRectangle.Bottom);
            // For column 0 the right edge line goes at the cell's own right edge; in other columns
            // it goes at the block's right edge.
            if (e.ColumnIndex == 0)
            {
                e.Graphics.DrawLine(GridLinePen, e.CellBounds.Right - 1, UnitHeadRectangle.Top,
                    e.CellBounds.Right - 1, UnitHeadRectangle.Bottom);
            }
            else
            {
                e.Graphics.DrawLine(GridLinePen, UnitHeadRectangle.Right, UnitHeadRectangle.Top,
                    UnitHeadRectangle.Right, UnitHeadRectangle.Bottom);
            }
            // 绘制列标题的文本颜色
            // 选择显示的颜色
            Color noteTextColor = Color.Black;
            // Text is black unless the node's MutiHeadNote sets NoteTextColor.
            if (node.Tag != null)
            {
                StrategyMonitor.SMGui.Common.MutiHeadNote mutiheadnode = (StrategyMonitor.SMGui.Common.MutiHeadNote)node.Tag;
                if (mutiheadnode.NoteTextColor != Color.Empty)
                    noteTextColor = mutiheadnode.NoteTextColor;
            }
            // draw over text.
            String tempStr = node.Text;
            using (SolidBrush textColorBrush = new SolidBrush(noteTextColor))
            {
                // The start x centers the text in the block, shifted one pixel to the left.
                float strX = UnitHeadRectangle.Left + UnitHeadRectangle.Width / 2 - e.Graphics.MeasureString(node.Text, ColumnHeadersDefaultCellStyle.Font).Width / 2 - 1;
                // Text wider than the block starts one pixel inside the left edge and is cut from
                // the end: in a block at x=0 that is 40 wide, characters are dropped until the
                // rest measures under 38 pixels, the width at which its centered start would lie
                // right of the edge.
                if (strX < UnitHeadRectangle.Left)
                {
                    strX = UnitHeadRectangle.Left + 1;

                    for (int i = node.Text.Length - 1; i >= 0; i--)
                    {
                        // Substring(0, i) drops trailing characters one at a time; in a block 2
                        // pixels wide or less the loop ends with the empty string.
                        string tempStr1 = node.Text.Substring(0, i);

                        tempStr = tempStr1;

                        float strX1 = UnitHeadRectangle.Left + UnitHeadRectangle.Width / 2 - e.Graphics.MeasureString(tempStr1, ColumnHeadersDefaultCellStyle.Font).Width / 2 - 1;
                        if (strX1 > UnitHeadRectangle.Left)//恰好大于边界时候就进行处理
                            break;
                    }

                }
                // Vertical centering uses the height of the full text, not of the shortened one.
                e.Graphics.DrawString(tempStr, ColumnHeadersDefaultCellStyle.Font, textColorBrush,
                    strX,
                    UnitHeadRectangle.Top + UnitHeadRectangle.Height / 2 - e.Graphics.MeasureString(node.Text, ColumnHeadersDefaultCellStyle.Font).Height / 2);
            }

            // iCol is the sorted column's index, or -1 when no column is sorted; a hidden sorted
            // column moves the arrow to the column with the next lower index.
            int iCol = SortedColumn != null ? SortedColumn.Index : -1;
            if (iCol >= 0 && !Columns[iCol].Visible)
            {
                iCol--;
            }
            // 按照设置在树形列标题的指定列绘制自定义排序箭头，排序的箭头只绘制到第一层标题栏上
            if (UnitHeadRectangle.Width > 15 && SortedColumn != null && this.Rows.Count > 0
                            && node.GetNodeCount(false) == 0 && iCol == e.ColumnIndex)
            {
                // 绘制排序的箭头
                if (this.cdgvSortOrder == SortOrder.Ascending)
                {
                    // 向上的箭头
                    int tmpX = (int)UnitHeadRectangle.Left + (int)UnitHeadRectangle.Width - 7;
                    // The arrow appears only on a leaf block wider than 15 pixels, in the cell of
                    // iCol, and only while rows exist; its center sits 7 pixels left of the
                    // block's right edge, halfway down.
                    int tmpY = (int)UnitHeadRectangle.Top + (int)UnitHeadRectangle.Height / 2;
                    // Ascending: apex at the top and a 10-pixel base at the bottom, an upward
                    // triangle 10 pixels tall.
                    Point Point1 = new Point(tmpX, tmpY - 5);
                    Point Point2 = new Point(tmpX - 5, tmpY + 5);
                    Point Point3 = new Point(tmpX + 5, tmpY + 5);
                    Point[] curvePoints = { Point1, Point2, Point3 };
                    using (SolidBrush tmpBrush = new SolidBrush(sortIndicateColor))
                    {
                        e.Graphics.FillPolygon(tmpBrush, curvePoints);
                    }
                }
                else
                {
                    // 向下的箭头
                    int tmpX = (int)UnitHeadRectangle.Left + (int)UnitHeadRectangle.Width - 7;
                    int tmpY = (int)UnitHeadRectangle.Top + (int)UnitHeadRectangle.Height / 2;
                    // Descending: the 10-pixel base runs along the top and the apex points down.
                    Point Point1 = new Point(tmpX - 5, tmpY - 5);
                    Point Point2 = new Point(tmpX + 5, tmpY - 5);
                    Point Point3 = new Point(tmpX, tmpY + 5);
                    Point[] curvePoints = { Point1, Point2, Point3 };
                    using (SolidBrush tmpBrush = new SolidBrush(sortIndicateColor))
                    {
                        e.Graphics.FillPolygon(tmpBrush, curvePoints);
                    }
                }
            }
            #endregion

            // A node paints its parent only when it is the first child, so a parent block is drawn
            // from the first child's left edge and spans the widths of all its children.
            if (node.PrevNode == null && node.Parent != null)
            {
                this.PaintUnitHeader(node.Parent, e, level - 1, sortIndicateColor);
            }
        }

        /// <summary>
        /// 获得节点对应的表头的宽度，叶子节点取对应列的宽度，非叶子节点取子节点宽度之和
        /// </summary>
        /// <param name="node">树型的节点关系（列对象的树形变形）</param>
        /// <returns>表头宽度</returns>
        private int GetUnitHeaderWidth(TreeNode node)
        {
            int iRet = 0;
            // A node with no child collection or no child nodes is a leaf; its width is that of
            // the column at its position in TreeColLists, or 0 when that column is hidden.
            if (node.Nodes == null)
            {
                if (Columns[this.GetColumnListNodeIndex(node)].Visible)
                    return Columns[this.GetColumnListNodeIndex(node)].Width;
                else
                    return 0;
            }
            if (node.Nodes.Count == 0)
            {
                if (Columns[this.GetColumnListNodeIndex(node)].Visible)
                    return Columns[this.GetColumnListNodeIndex(node)].Width;
                else
                    return 0;
            }
            // A parent's width is the sum over its children: children of widths 80, 0 (hidden) and
            // 60 give 140.
            for (int i = 0; i <= node.Nodes.Count - 1; i++)
            {
                iRet += this.GetUnitHeaderWidth(node.Nodes[i]);
            }
            return iRet;
        }

        /// <summary>
        /// 获得指定列名称对应的树节点的标识
        /// </summary>
        /// <param name="node">列标题的一个节点</param>
        /// <returns>表头对应的列号</returns>
        private int GetColumnListNodeIndex(TreeNode node)
        {
            // Matching uses Equals on the TreeNode, so the result is the position of that node in
            // TreeColLists; -1 means it was not found.
            for (int i = 0; i <= tableInformation.GridMutiHead.TreeColLists.Count - 1; i++)
            {
                if (tableInformation.GridMutiHead.TreeColLists[i].Equals(node))
                {
                    return i;
                }
            }
            return -1;
        }

        private void drawColumnAndRow(DataGridViewCellPaintingEventArgs e)
        {
            // Same guard as in OnCellPainting, so the method draws nothing without a gradient.
            if (this.headGradientColor == null)
                return;
            // Draw header column cell
            using (LinearGradientBrush mybrush = new LinearGradientBrush(e.CellBounds, this.headGradientColor.BackBeginColor, this.headGradientColor.BackEndColor, this.headGradientColor.Angle))
            {
                mybrush.SetBlendTriangularShape(0.5f);
                // One pixel is cut off the right side so the fill leaves the column separator line
                // visible.
                Rectangle cliprect = e.CellBounds;
                cliprect.Width -= 1;//剪除右边框边线
                e.Graphics.FillRectangle(mybrush, cliprect);
                // Content such as the header text is painted over the gradient; the default
                // background is never painted here.
                e.PaintContent(e.CellBounds);
                // The etched border is drawn on the full, uncut bounds.
                ControlPaint.DrawBorder3D(e.Graphics, e.CellBounds, Border3DStyle.Etched);
            }
        }

        #endregion 绘制表头的颜色和形状

        #region 表格的动画效果（如上涨时候的效果）
        /// <summary>
        /// 表格的动画效果： 时钟事件完成动画效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrRow_Tick(object sender, EventArgs e)
        {
            // 处理当前界面需要显示的内容的动画效果
            UpdateGlitter();
        }

        /// <summary>
        /// 更新表格中显示的动画效果
        /// </summary>
        private void UpdateGlitter()
        {
            // Each timer tick advances every pending flash by one step; the handler below logs an
            // exception and abandons the rest of the tick.
            try
            {
                // Only rows currently on screen are processed, so off-screen cells keep their
                // FlashCount until they are scrolled into view.
                int firstIndex = this.Rows.GetFirstRow(DataGridViewElementStates.Displayed);
                int lastIndex = this.Rows.GetLastRow(DataGridViewElementStates.Displayed);
                if (firstIndex == -1 || lastIndex == -1)
                {
                    return;
                }
                for (int i = firstIndex; i <= lastIndex; i++)
                {
                    DataGridViewRow row = this.Rows[i];
                    // Each GlitterCell entry names a watched Field; nothing happens unless that
                    // column exists and its cell in this row is a CustomerGlitterCell.
                    foreach (string key in tableInformation.GlitterCell.Keys)
                    {
                        GlitterCell ge = tableInformation.GlitterCell[key];
                        string currentField = ge.Field;
                        if (this.Columns.Contains(currentField) && row.Cells[currentField] is CustomerGlitterCell)
                        {
                            CustomerGlitterCell cgc = row.Cells[currentField] as CustomerGlitterCell;

                            // FlashCount is a countdown: odd values show the glitter colors, even
                            // values restore normal colors, and each processed tick lowers it by
                            // one, so from 3 the cell goes highlight, normal, highlight, normal
                            // and stops at -1.
                            if (cgc.FlashCount >= 0)
                            {
                                // 整个一行都高亮闪动
                                if (ge.GlitterField == "")
                                {
                                    // An empty GlitterField flashes the whole row: every cell in
                                    // the row takes the glitter colors that are set.
                                    if (cgc.FlashCount % 2 == 1)
                                    {
                                        foreach (DataGridViewCell dc in row.Cells)
                                        {
                                            if (ge.GlitterBgColor != Color.Empty)
                                            {
                                                dc.Style.BackColor = ge.GlitterBgColor;
                                                // With SelectedBackReverseColor on, a selected cell
                                                // shows the color DTSTools.GetReverseColor returns
                                                // for the glitter background, rather than the
                                                // glitter color itself.
                                                if (TableInformation.SelectedBackReverseColor)
                                                {
                                                    dc.Style.SelectionBackColor =
                                                        DTSTools.GetReverseColor(ge.GlitterBgColor);
                                                }
                                                else
                                                {
                                                    dc.Style.SelectionBackColor = ge.GlitterBgColor;
                                                }
                                            }
                                            if (ge.GlitterTextColor != Color.Empty)
                                            {
                                                dc.Style.ForeColor = ge.GlitterTextColor;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        foreach (DataGridViewCell dc in row.Cells)
                                        {
                                            // Restoring the row gives every cell the template
                                            // selection color, the alternating back color on odd
                                            // row indices when that color is set, and the default
                                            // back and text colors, replacing any earlier per-cell
                                            // colors on the row.
                                            dc.Style.SelectionBackColor = RowTemplate.DefaultCellStyle.SelectionBackColor;
                                            // 如果交替的颜色不为空，则判断交替色（只限于交替色样式默认，置顶样式未处理）
                                            if (this.AlternatingRowsDefaultCellStyle.BackColor != Color.Empty)
                                            {
                                                // Row index parity decides which back color is used.
                                                if (i % 2 == 1)
                                                {
                                                    dc.Style.BackColor = this.AlternatingRowsDefaultCellStyle.BackColor;
                                                }
                                                else
                                                {
                                                    dc.Style.BackColor = this.RowsDefaultCellStyle.BackColor;
                                                }
                                            }
                                            else
                                            {
                                                dc.Style.BackColor = this.RowsDefaultCellStyle.BackColor;
                                            }
                                            dc.Style.ForeColor = this.RowsDefaultCellStyle.ForeColor;
                                        }
                                    }
                                    // Only the watched cell's counter is lowered, even though the
                                    // whole row changed color.
                                    cgc.FlashCount--;
                                }
                                else
                                {
                                    //文字型单元格文字闪动
                                    if (cgc.FlashCount % 2 == 1)
                                    {
                                        // With a GlitterField set, only the watched cell changes
                                        // colors, and FontGlitterFlag is raised during the
                                        // highlight phase.
                                        if (ge.GlitterBgColor != Color.Empty)
                                        {
                                            cgc.Style.BackColor = ge.GlitterBgColor;

                                            if (TableInformation.SelectedBackReverseColor)
                                            {
                                                cgc.Style.SelectionBackColor =
                                                    DTSTools.GetReverseColor(ge.GlitterBgColor);
                                            }
                                            else
                                            {
                                                cgc.Style.SelectionBackColor = ge.GlitterBgColor;
                                            }
                                        }
                                        if (ge.GlitterTextColor != Color.Empty)
                                        {
                                            cgc.Style.ForeColor = ge.GlitterTextColor;
                                        }
                                        // FontGlitterFlag is set here and is not cleared anywhere
                                        // in this method.
                                        cgc.FontGlitterFlag = true;
                                    }
                                    else
                                    {
                                        //文字型单元格字符变换完成之后恢复颜色
                                        if (this.AlternatingRowsDefaultCellStyle.BackColor != Color.Empty)
                                        {
                                            if (i % 2 == 1)
                                            {
                                                cgc.Style.BackColor = this.AlternatingRowsDefaultCellStyle.BackColor;
                                            }
                                            else
                                            {
                                                cgc.Style.BackColor = this.RowsDefaultCellStyle.BackColor;
                                            }
                                        }
                                        else
                                        {
                                            cgc.Style.BackColor = this.RowsDefaultCellStyle.BackColor;
                                        }
                                        cgc.Style.SelectionBackColor = RowTemplate.DefaultCellStyle.SelectionBackColor;

                                        // After the flash, the text color shows the last direction
                                        // stored in upDownDic for this row key and glitter entry:
                                        // 1 selects UpColor, -1 selects DownColor, and any other
                                        // value or a missing record gives the default text color.
                                        string key1 = GetPrimaryKeyByDGVRow(row);
                                        if (upDownDic.ContainsKey(key1))
                                        {
                                            if (upDownDic[key1].ContainsKey(key))
                                            {
                                                int value = upDownDic[key1][key];
                                                if (value == 1)
                                                {
                                                    cgc.Style.ForeColor = this.tableInformation.GlitterCell[key].UpColor;
                                                }
                                                else if (value == -1)
                                                {
                                                    cgc.Style.ForeColor = this.tableInformation.GlitterCell[key].DownColor;
                                                }
                                                else
                                                {
                                                    cgc.Style.ForeColor = this.RowsDefaultCellStyle.ForeColor;
                                                }
                                            }
                                            else
                                            {
                                                cgc.Style.ForeColor = this.RowsDefaultCellStyle.ForeColor;
                                            }
                                        }
                                        else
                                        {
                                            cgc.Style.ForeColor = this.RowsDefaultCellStyle.ForeColor;
                                        }
                                    }
                                    // Lowered once per processed tick, just like the whole-row
                                    // case.
                                    cgc.FlashCount--;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is logged under the class and method name; remaining cells wait for
                // the next tick.
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "UpdateGlitter", ex);
            }
        }


        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            int rowIndex = e.RowIndex;
            // A negative start index returns before base.OnRowsAdded, so no RowsAdded event is
            // raised for that call.
            if (rowIndex < 0) return;
            // The base call comes first, so RowsAdded handlers run before the bookkeeping below.
            base.OnRowsAdded(e);
            int rowCount = e.RowCount;
            // Each new row gets its own try block, so a failure on one row is logged and the
            // following rows are still processed.
            for (int i = 0; i < rowCount; i++, rowIndex++)
            try
            {
                // e is replaced by a one-row argument for the current row; the key string from
                // GetPrimaryKeyByDGVRow is then mapped to this row in dataDic, replacing any
                // earlier row with the same key.
                e = new DataGridViewRowsAddedEventArgs(rowIndex, 1);

                // 该行的主键组合字符串
                string stockKey = GetPrimaryKeyByDGVRow(Rows[e.RowIndex]);

                // 记录主键与显示行的对应关系
                dataDic[stockKey] = Rows[e.RowIndex];

                // 如果高亮备选字典不为空则进行显示一整行高亮的程序方法界面
                if (HighLightList != null && highLightList.Count > 0)
                {
                    // When HighLightList and highLightList hold entries, getCheckBoxFilterResult
                    // decides the selection: matching visible rows are selected and non-matching
                    // visible rows deselected, while hidden rows are left as they are.
                    bool result = getCheckBoxFilterResult(Rows[e.RowIndex], highLightList);
                    if (Rows[e.RowIndex].Visible)
                    {
                        Rows[e.RowIndex].Selected = result;
                    }
                }
                // 是否需要进行行的汇总计算的算法实现
                bool isActionRow = GetActionFilterResult(tableInformation.IsRowSummary, Rows[e.RowIndex]);
                // IsRowSummary is a filter expression; rows that match it are stored in
                // summaryRowDic.
                if (isActionRow)
                {
                    // 以多个分隔字符串的方式合并生成字符串
                    StringBuilder sb = new StringBuilder();
                    // The summary key joins the primary key values in primaryKeyList order, each
                    // followed by "#": values "A1" and "X" give "A1#X#"; missing columns are
                    // skipped and null values add an empty part.
                    foreach (string fleldName in primaryKeyList)
                    {
                        if (Columns.Contains(fleldName))
                        {
                            string currValue = Rows[e.RowIndex].Cells[fleldName].Value != null ?
                                Rows[e.RowIndex].Cells[fleldName].Value.ToString() : string.Empty;

                            sb.Append(currValue + "#");
                        }
                    }

                    // 添加或替换summaryRowDic字典中对应的记录信息
                    summaryRowDic[sb.ToString()] = Rows[e.RowIndex];
                }
                // Compares the stored old and new data rows for this key to start flashes and
                // record changed fields.
                ProcessDataSouceGlitter(rowIndex, stockKey);

                #region 禁用单元格
                {
                    // In disable mode, rows matching DisableFilter are disabled; with an empty
                    // filter every row is enabled.
                    if (tableInformation.disableMode)
                    {
                        bool enable = false;
                        if (tableInformation.DisableFilter != "")
                        {
                            enable = GetActionFilterResult(tableInformation.DisableFilter, Rows[e.RowIndex]);
                        }
                        // ProcessDisableRow takes an enable flag, so a matching filter (true) is
                        // passed as false and disables the row's cells.
                        bool disable = !enable;
                        ProcessDisableRow(Rows[e.RowIndex].Cells, disable);
                    }
                }

                #endregion 禁用单元格
            }
            catch (Exception ex)
            {
                // Errors go to the log without stopping the loop over the added rows.
                log.Error(ex);
            }
        }

        /// <summary>
        /// 禁用或者启用某一行的单元格
        /// </summary>
        /// <param name="cells"></param>
        /// <param name="enable"></param>
        private void ProcessDisableRow(DataGridViewCellCollection cells, bool enable)
        {
            foreach (DataGridViewCell dc in cells)
            {
                // Glitter cells swap styles: disabling saves the current Style into
                // EnableCellStyle and installs a fresh style whose only setting is gray text, and
                // enabling puts the saved style back.
                if (Columns[dc.ColumnIndex] is CustomerGlitterColumn)
                {
                    CustomerGlitterCell _tempCell = (CustomerGlitterCell)dc;
                    // Skipping cells already in the requested state keeps a second disable from
                    // overwriting the saved style with the gray one.
                    if (_tempCell.Enabled == enable)
                    {
                        continue;
                    }
                    if (enable)
                    {
                        dc.Style = _tempCell.EnableCellStyle;
                    }
                    else
                    {
                        _tempCell.EnableCellStyle = _tempCell.Style;
                        DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
                        dataGridViewCellStyle.ForeColor = Color.Gray;
                        dc.Style = dataGridViewCellStyle;
                    }
                    // The cell's Enabled flag is what ProcessCellByTableCondition checks in
                    // disable mode.
                    _tempCell.Enabled = enable;
                }

                // Check box and button cells only have their Enabled flag switched; the casts
                // expect the Ext cell types in these columns.
                if (Columns[dc.ColumnIndex] is DataGridViewCheckBoxColumn)
                {
                    DataGridViewCheckBoxCellExt _tempCell = (DataGridViewCheckBoxCellExt)dc;
                    _tempCell.Enabled = enable;
                }
                if (Columns[dc.ColumnIndex] is DataGridViewButtonColumnExt)
                {
                    DataGridViewButtonCellExt _tempCell = (DataGridViewButtonCellExt)dc;
                    _tempCell.Enabled = enable;
                }
            }
        }

        /// <summary>
        /// 处理DataGridView 单元格的动画效果
        /// </summary>
        /// <param name="rowIndex">行的索引</param>
        /// <param name="primaryKey">主键的字符串</param>
        private void ProcessDataSouceGlitter(int rowIndex, string primaryKey)
        {

            if (rowIndex < 0 && rowIndex >= Rows.Count) return;
            DataGridViewRow dr = Rows[rowIndex];
            // Nothing flashes unless oldRowAndNewRowDic holds an old and new data row pair for
            // this key.
            if (!oldRowAndNewRowDic.ContainsKey(primaryKey)) return;
            OldRowAndNewRow _tempOldRowAndNewRow = oldRowAndNewRowDic[primaryKey];
            DataRow _oldRow = _tempOldRowAndNewRow.OldRow;
            DataRow _newRow = _tempOldRowAndNewRow.NewRow;
            bool isUpdate = false;
            List<string> markFields = new List<string>();
            // 比较两行的值（检查是否存在需要处理动画闪烁效果）
            foreach (string field in tableInformation.HeadName.Keys)
            {
                // A field counts as changed when exactly one side is null or the string forms
                // differ, so values are compared as text; every HeadName key has to be a column of
                // both data rows.
                if (_oldRow[field] == null && _newRow[field] != null ||
                    _oldRow[field] != null && _newRow[field] == null ||
                    _oldRow[field] != null && _newRow[field] != null && _oldRow[field].ToString() !=
                    _newRow[field].ToString())
                {
                    // Only watched fields whose grid cell is a CustomerGlitterCell are marked;
                    // ProcessUpDownColor receives the value currently shown in the grid and the
                    // new value.
                    if (dr != null && tableInformation.GlitterCell.ContainsKey(field) && dr.Cells[field] is CustomerGlitterCell)
                    {
                        markFields.Add(field);
                        CustomerGlitterCell cgc = dr.Cells[field] as CustomerGlitterCell;
                        ProcessUpDownColor(dr.Cells[field].Value.ToString(), _newRow[field].ToString(), cgc, field, primaryKey.ToString());
                    }
                    // isUpdate is set for any changed field, but a record is written below only
                    // when at least one watched field changed.
                    isUpdate = true;
                }
            }

            // 记录发生变化的行及其变化的字段
            if (isUpdate && dr != null && markFields != null && markFields.Count > 0)
            {
                // neededUpdateRowDT keeps one row per primary key; FindDRFromDT looks it up by the
                // primaryKeyList values of the new row.
                DataRow neededUpdateRow = FindDRFromDT(neededUpdateRowDT, primaryKeyList, _newRow);
                if (neededUpdateRow == null)
                {
                    // A new record copies only the key fields; its other columns stay empty until
                    // they are marked.
                    neededUpdateRow = neededUpdateRowDT.NewRow();
                    // 添加新行中存在的主键
                    foreach (string keyFields in primaryKeyList)
                    {
                        neededUpdateRow[keyFields] = _newRow[keyFields];
                    }
                    neededUpdateRowDT.Rows.Add(neededUpdateRow);
                }
                foreach (string fieldStr in markFields)
                {
                    // Changed watched fields are marked with "√"; marks accumulate across calls
                    // and are not cleared here.
                    neededUpdateRow[fieldStr] = "√";
                }
            }
        }

        #endregion 表格的动画效果

        /// <summary>
        /// 基类中定义ScrollBars访问修饰符调用水平滚动条
        /// </summary>
        public ScrollBar CustomerHorizontalScrollBar
        {
            get
            {
                // Exposes the grid's protected horizontal scroll bar to code outside the control.
                return HorizontalScrollBar;
            }
        }
    }// Class_end
}
