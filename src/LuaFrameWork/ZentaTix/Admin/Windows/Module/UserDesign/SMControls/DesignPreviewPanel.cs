using System.Drawing;
using System.Windows.Forms;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    /// <summary>
    /// Stands in, on the design boards, for a run-time control that is not built at design time
    /// (it subscribes to servers or needs the IE engine): the account query, the combination
    /// order panel, the price-lock reminder. It shows the control's kind in a dashed frame so the
    /// layout can still be placed, sized and clicked.
    /// </summary>
    public class DesignPreviewPanel : Panel
    {
        public DesignPreviewPanel(string caption)
        {
            Caption = caption;
            BackColor = SystemColors.Window;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>The kind of control shown in the middle.</summary>
        public string Caption { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle frame = new Rectangle(0, 0, Width - 1, Height - 1);
            using (Pen pen = new Pen(SystemColors.ControlDark))
            using (StringFormat format = new StringFormat())
            using (Brush brush = new SolidBrush(SystemColors.GrayText))
            {
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                e.Graphics.DrawRectangle(pen, frame);
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(Caption ?? string.Empty, Font, brush, frame, format);
            }
        }
    }

    /// <summary>
    /// Design preview of the HTML editor control (an IE-based editor at run time). It keeps the
    /// settings the event XML gives the editor so the preview code can set them.
    /// </summary>
    public class HtmlEditorPreview : DesignPreviewPanel
    {
        public HtmlEditorPreview()
            : base("HTML 编辑器")
        {
        }

        public string HostURL { get; set; }
        public bool IsXPTheme { get; set; }
        public bool ReplaceImage { get; set; }
        public bool ShowEdit { get; set; }
        public bool ShowSource { get; set; }
    }
}
