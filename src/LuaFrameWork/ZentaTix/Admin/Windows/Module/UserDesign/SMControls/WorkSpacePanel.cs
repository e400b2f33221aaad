/*
 * A workspace panel that carries a sub-form ID, splitter flags and a linked WorkSpacePart, and
 * draws a red border while selected. Setting IsSelect to a new value repaints the panel, and
 * OnPaint draws the border using the Padding widths, which the constructor sets to 2 on each side.
 * Disposing the panel also disposes its WorkSpacePart and detaches the context menu.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    /// <summary>
    /// 工作区的面板
    /// </summary>
    public class WorkSpacePanel : CustomPanel
    {
         
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public WorkSpacePanel()
            : base()
        {
            // Padding also sets the border width, so with 2 on every side the selected border
            // drawn in OnPaint is 2 pixels wide per edge.
            this.Padding = new Padding(2);
        }
        #endregion
        #region 属性
       
        /// <summary>
        /// 子窗体体ID
        /// </summary>
        private string subFormID = string.Empty;
        public string SubFormID
        {
            get
            {
                return subFormID;
            }
            set
            {
                subFormID = value;
            }
        }
        /// <summary>
        /// 是否显示拆分条
        /// </summary>
        private bool showSplitter = true;
        /// <summary>
        /// Defaults to true and is only stored; nothing in this class reads it.
        /// </summary>
        public bool ShowSplitter
        {
            get
            {
                return showSplitter;
            }
            set
            {
                showSplitter = value;
            }
        }

        private bool lockSplitter = false;
        /// <summary>
        /// 是否锁定拆分条
        /// </summary>
        public bool LockSplitter
        {
            get
            {
                return lockSplitter;
            }
            set
            {
                lockSplitter = value;
            }
        }

        private bool isSelect = false;
        public bool IsSelect
        {
            get
            {
                return isSelect;
            }
            set
            {
                // Only a real change stores the value and invalidates, so setting the same value
                // again causes no repaint.
                if (this.IsSelect != value)
                {
                    isSelect = value;
                    this.Invalidate();
                }
            }
        }


        private global::UserDesign.SMGui.Common.WorkSpacePart workSpacePart;
        public global::UserDesign.SMGui.Common.WorkSpacePart  WorkSpacePart
        {
            get
            {
                return workSpacePart;
            }
            set
            {
                workSpacePart = value;
            }
        }

        #endregion
        #region CustomPanel 重写的方法
        /// <summary>
        /// 绘制窗体
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (isSelect)
            {
                // Every edge is red with the width of the matching Padding side; top and left use
                // Outset, right and bottom use Inset.
                ControlPaint.DrawBorder(
                    e.Graphics,
                    this.ClientRectangle,
                    Color.Red, this.Padding.Left,
                    ButtonBorderStyle.Outset,
                    Color.Red, this.Padding.Top,
                    ButtonBorderStyle.Outset,
                    Color.Red, this.Padding.Right,
                    ButtonBorderStyle.Inset,
                    Color.Red, this.Padding.Bottom,
                    ButtonBorderStyle.Inset);
             }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The panel disposes its part, so that object must not be used after the panel is
                // disposed; clearing the field keeps a second Dispose from disposing it again.
                if (this.workSpacePart != null)
                {
                    this.workSpacePart.Dispose();
                }
                this.workSpacePart = null;
                if (this.ContextMenuStrip != null)
                {
                    // The menu is only detached from the panel, not disposed here.
                    this.ContextMenuStrip = null;
                
                }

            }
            // Base cleanup runs after the panel has released its own references.
            base.Dispose(disposing);
        }
        #endregion
    }
}
