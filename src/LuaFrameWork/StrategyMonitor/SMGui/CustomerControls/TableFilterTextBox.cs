/*
 * A filter box for a data table: an operator label sits beside a text box, and clicking the label
 * opens a borderless drop-down holding a row of seven operator labels. Picking one of them copies
 * its text into the operator label. GetFilter joins the field, the chosen operator and the typed
 * text into a filter expression. DealWithValue goes the other way, splitting a stored condition
 * string into field, operator and value. While the drop-down is open, a background thread started
 * by StartResetLocation keeps posting ResetLocation to the UI thread, so the drop-down follows the
 * control when it moves on screen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SMLibrary.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Common;

namespace StrategyMonitor.SMGui.CustomerControls
{
    /// <summary>
    /// 用于存储事件值的符号信息
    /// </summary>
    public class KeyData
    {
        public string LowerStr
        {
            get
            {
                return m_lowerStr;
            }
            set
            {
                m_lowerStr = value;
            }
        }
        private string m_lowerStr = "";

        public string UpperStr
        {
            get
            {
                return m_upperStr;
            }
            set
            {
                m_upperStr = value;
            }
        }
        private string m_upperStr = "";


        public string Tag
        {
            get
            {
                return m_tag;
            }
            set
            {
                m_tag = value;
            }
        }
        private string m_tag = "";

        /// <summary>
        /// 构建
        /// </summary>
        /// <param name="lower">小写</param>
        /// <param name="upper">大写</param>
        /// <param name="tag">标记</param>
        public KeyData(string lower, string upper, string tag)
        {
            m_lowerStr = lower;
            m_upperStr = upper;
            m_tag = tag;
        }
    }

    /// <summary>
    /// 数据表格中作为过滤器的文本框
    /// </summary>
    public class TableFilterTextBox : UserControl
    {
        /// <summary>
        /// 重新设置位置委托
        /// </summary>
        private delegate void ResetLocationDelegate();
        /// <summary>
        /// 列对象
        /// </summary>
        private string field = string.Empty;
        /// <summary>
        /// 符号面板
        /// </summary>
        private Panel btnPanel = new Panel();
        /// <summary>
        /// 弹出面板
        /// </summary>
        private ToolStripDropDown tsdd = new ToolStripDropDown();
        /// <summary>
        /// 弹出面板
        /// </summary>
        private PopupPanel popupPanel = new PopupPanel();

        /// <summary>
        /// 构建
        /// </summary>
        public TableFilterTextBox()
        {
            InitializeComponent();

            this.lblOp.MouseEnter += new EventHandler(lbl_MouseEnter); 
            this.lblOp.MouseLeave += new EventHandler(lbl_MouseLeave);

            //绑定点击符号事件
            this.lblOp.MouseDown += new MouseEventHandler(lblOp_MouseDown);
            //绑定失去焦点事件
            this.txtFilter.LostFocus += new EventHandler(txtFilter_LostFocus);
            //设置菜单
            this.tsdd.AutoClose = false;

            // With AutoClose turned off above, clicks elsewhere do not close the drop-down; it
            // closes through the Close calls in this class.
            this.tsdd.AutoSize = true;
            this.tsdd.Items.Add(this.popupPanel);
            this.tsdd.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsdd.Padding = new System.Windows.Forms.Padding(0);
            this.tsdd.DropShadowEnabled = false;

            // Two-character operators come before their one-character prefixes, the same order
            // DealWithValue searches in; here the order sets each label's left-to-right position.
            string[] opStr = new string[] { "<=", ">=", ">", "<", "!=", "=", "≈" };
            for (int i = 0; i < opStr.Length; i++)
            {
                Label lbl = new Label();
                lbl.AutoSize = false;
                lbl.Size = new Size(26, 21);
                this.btnPanel.Controls.Add(lbl);
                //绑定鼠标进入离开事件
                lbl.MouseEnter += new EventHandler(lbl_MouseEnter);
                lbl.MouseLeave += new EventHandler(lbl_MouseLeave);

                lbl.Paint += new PaintEventHandler(lbl_Paint);
                lbl.Text = opStr[i];
                // Each label is 26 px wide and sits at 26*i, so "!=" (i = 4) starts at x = 104.
                lbl.Location = new Point(26 * i, 0);
                this.btnPanel.Controls.Add(lbl);

                lbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

                //绑定鼠标按下事件
                lbl.MouseDown += new MouseEventHandler(opLabel_MouseDown);
                lbl.BringToFront();
            }
            this.btnPanel.Size = new Size(26 * opStr.Length, 21);
            // Clips the drop-down to exactly the strip of labels, 26*7 = 182 by 21 px, hiding any
            // extra area the autosized drop-down would show.
            this.tsdd.Region = new Region(new Rectangle(0, 0, 26 * opStr.Length, 21));
            this.popupPanel.Instance.Controls.Add(this.btnPanel);
            this.popupPanel.Instance.AutoSize = true;
        }

        /// <summary>
        /// Leaves 3 px spare beside the operator label; for the designer width of 125, the text box
        /// gets 125 - 26 - 3 = 96 px.
        /// </summary>
        public void SetSize()
        {
            //重设置大小
            int w = this.Width - this.lblOp.Width;
            this.txtFilter.Width = w - 3;
            this.Height = 21;
        }
        public string Field
        {
            get
            {
                return this.field;
            }
            set
            {
                this.field = value;
            }
        }
        /// <summary>
        /// Empty text yields an empty filter. For "≈" a LIKE pattern is built with single quotes
        /// doubled, so field Name and text O'Neil give Name like '%O''Neil%'. Any other operator is
        /// joined directly, so Price, "&gt;=" and "10" give Price&gt;=10.
        /// </summary>
        public string GetFilter
		{
            get
            {
                if (this.txtFilter.Text == null || this.txtFilter.Text.Length == 0)
                {
                    return string.Empty;
                }
                if (this.lblOp.Text == "≈")
                {
                    return this.field + " like '%" + this.txtFilter.Text.Replace("'", "''") + "%'";
                }
                return this.field + this.lblOp.Text + this.txtFilter.Text;
            }
        }
        /// <summary>
        /// Returns an empty string rather than null when the text box has no text.
        /// </summary>
        public string Value
        {
            get
            {
                string str = string.Empty;
                if (this.txtFilter != null && this.txtFilter.Text != null)
                {
                    str = this.txtFilter.Text;
                }
                return str;
            }
            set
            {
                this.txtFilter.Text = value;
            }
        }
        /// <summary>
        /// 获取Filter文本框
        /// </summary>
        public TextBox GetFilterTextBox
        {
            get
            {
                return this.txtFilter;
            }
        }
        /// <summary>
        /// 隐藏符号控件
        /// </summary>
        public void HideOp()
        {
            // Moves the text box to the origin and shrinks the control to the text box, so no gap
            // is left where the operator label was.
            this.lblOp.Visible = false;
            this.txtFilter.Location = new Point(0, 0);
            this.Size = this.txtFilter.Size;
        }
        /// <summary>
        /// 处理值
        /// </summary>
        /// <param name="eventCondition"></param>
        public void DealWithValue(EventCondition eventCondition)
        {
            // Operators are tried in list order and the first one found anywhere in the string
            // wins, so "Price<=10" matches "<=" before "<" or "=", giving field Price and text 10.
            // When AlwaysEquals is set, the operator label is hidden instead of updated.
            string str = eventCondition.Value;
            //查找操作符号
            string[] opKeys = new string[] { "<=", ">=", ">", "<", "!=", "=", "≈" };
            for (int i = 0; i < opKeys.Length; i++)
            {
                if (str.IndexOf(opKeys[i]) != -1)
                {
                    if (eventCondition.AlwaysEquals)
                    {
                        this.HideOp();
                    }
                    else
                    {
                        lblOp.Text = opKeys[i];
                    }

                    // "==" is replaced as one unit. For "A==5", replacing "=" alone would give
                    // "A●●5", which splits into A, an empty string and 5, leaving the text empty.
                    if (opKeys[i] == "=" && str.IndexOf("==") != -1)
                    {
                        str = str.Replace("==", "●");
                    }
                    else
                    {
                        str = str.Replace(opKeys[i], "●");
                    }
                    // The operator was found, so the split has at least two parts: the field
                    // before the first marker and the value after it.
                    string[] strArray = str.Split('●');

                    //设置列
                    this.field = strArray[0];
                    //设置
                    this.txtFilter.Text = strArray[1];
                    //跳出
                    return ;
                }
            }
            //未找到符号，直接设置列
            this.field = str;
        }
         #region 快速得到选择符号
        /// <summary>
        /// 失去焦点关闭
        /// </summary>
        private void txtFilter_LostFocus(object sender, EventArgs e)
        {
            // Closes the drop-down when the text box loses focus, unless the focus moved into the
            // drop-down itself.
            if (!this.tsdd.Focused)
            {
                this.tsdd.Close();
            }
        }
        /// <summary>
        /// 开始重新设置位置
        /// </summary>
        public void StartResetLocation()
        {
            // Each call starts another background thread running LocationMonitor, which stops once
            // this control is disposed.
            Thread thr = new Thread(new ThreadStart(LocationMonitor));
            thr.IsBackground = true;
            thr.Start();
        }

        /// <summary>
        /// 操作符号鼠标按下事件
        /// </summary>
        private void opLabel_MouseDown(object sender, MouseEventArgs e)
        {
            // A single left click on a drop-down label makes that operator current and closes the
            // drop-down.
            if (e.Clicks == 1 && e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                this.lblOp.Text = (sender as Label).Text;
                this.tsdd.Close();
            }
        }

        /// <summary>
        /// 监控位置
        /// </summary>
        public void LocationMonitor()
        {
            // This loop ends once the control is disposed; as a background thread it also stops
            // when the process exits. It posts a repositioning to the UI thread about every 10 ms
            // while a handle exists.
            while (!this.IsDisposed)
            {
                if (this.IsHandleCreated)
                {
                    try
                    {
                        // BeginInvoke queues the call and returns at once, so this thread never
                        // waits on the UI thread.
                        this.BeginInvoke(new ResetLocationDelegate(ResetLocation));
                    }
                    catch (InvalidOperationException)
                    {
                        // The handle was destroyed after the check; try again on the next pass.
                    }
                }
                Thread.Sleep(10);
            }
        }
        /// <summary>
        /// 重新设置位置
        /// </summary>
        public void ResetLocation()
        {
            // Runs on the UI thread. It uses the same screen point as lblOp_MouseDown, just below
            // the operator label's bottom-left corner, and moves the drop-down only when its
            // position differs, so the 10 ms polling causes no needless moves.
            if (this.tsdd.Visible)
            {
                Point pnt = this.PointToScreen(new Point(this.lblOp.Location.X, this.lblOp.Location.Y + this.lblOp.Height));
                if (this.tsdd.Left != pnt.X || this.tsdd.Top != pnt.Y)
                {
                    this.tsdd.Left = pnt.X;
                    this.tsdd.Top = pnt.Y;
                }
            }
        }
        /// <summary>
        /// 操作符号鼠标按下事件
        /// </summary>
        private void lblOp_MouseDown(object sender, MouseEventArgs e)
        {
            // A single left click toggles the drop-down: it closes it when visible and otherwise
            // shows it below the operator label.
            if (e.Clicks == 1 && e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (this.tsdd.Visible)
                {
                    this.tsdd.Close();
                }
                else
                {
                    this.tsdd.Show(this.PointToScreen(new Point(this.lblOp.Location.X, this.lblOp.Location.Y + this.lblOp.Height)));
                }
            }
        }

        /// <summary>
        /// 鼠标进入事件
        /// </summary>
        private void lbl_MouseEnter(object sender, EventArgs e)
        {
            Label lbl = sender as Label;
            // This hover highlight is shared by the operator label and all seven drop-down labels;
            // lbl_MouseLeave restores the normal control color.
            lbl.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.ControlLightLight);
        }
        /// <summary>
        /// 鼠标离开事件
        /// </summary>
        private void lbl_MouseLeave(object sender, EventArgs e)
        {
            Label lbl = sender as Label;
            lbl.BackColor = Color.FromKnownColor(KnownColor.Control);
        }

        private void lbl_Paint(object sender, PaintEventArgs e)
        {
            // The border rectangle takes its size from lblOp for every label this handler is
            // attached to; the drop-down labels are also 26 by 21.
            ControlPaint.DrawBorder3D(e.Graphics,
                new Rectangle(0, 0, this.lblOp.Width, this.lblOp.Height), 
                Border3DStyle.Flat);
        }
        #endregion

        /// <summary>
        /// 释放已占用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The privately created panel, drop-down and popup panel are disposed first. The
            // finally block makes sure the designer components and the base control are still
            // disposed if one of those calls throws.
            try
            { 
                if (this.btnPanel != null)
                {
                    this.btnPanel.Dispose();
                }
                if (this.tsdd != null)
                {
                    this.tsdd.Dispose();
                }
                if (this.popupPanel != null)
                {
                    this.popupPanel.Dispose();
                }
            }
            finally
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblOp = new System.Windows.Forms.Label();
            this.txtFilter = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox(this.components);
            this.SuspendLayout();
            //
            // lblOp
            //
            this.lblOp.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblOp.Location = new System.Drawing.Point(0, 0);
            this.lblOp.Name = "lblOp";
            this.lblOp.Size = new System.Drawing.Size(26, 21);
            this.lblOp.TabIndex = 0;
            this.lblOp.Text = "=";
            this.lblOp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblOp.Paint += new System.Windows.Forms.PaintEventHandler(this.lbl_Paint);
            //
            // txtFilter
            //
            this.txtFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFilter.Location = new System.Drawing.Point(26, 0);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(99, 21);
            this.txtFilter.TabIndex = 1;
            //
            // TableFilterTextBox
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.lblOp);
            this.Name = "TableFilterTextBox";
            this.Size = new System.Drawing.Size(125, 21);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Container that owns the designer-created text box and is disposed only when disposing is
        /// true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox txtFilter;
        private System.Windows.Forms.Label lblOp;
        #endregion
    }
}
