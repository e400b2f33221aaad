/*
 * Extends the WinForms paint arguments with three mouse flags (hovering, pressed, and whether the
 * pointer is on the up button), so one argument carries everything a paint handler needs to pick a
 * look.
 */
using System.Drawing;
using System.Windows.Forms;
namespace StrategyStudio.SMGui.CustomerControls.BaseControl
{
    public class UpDownButtonPaintEventArgs : PaintEventArgs
    {
        /// <summary>
        /// 鼠标是否在控件上
        /// </summary>
        private bool _mouseOver;
        /// <summary>
        /// 鼠标是否被按下
        /// </summary>
        private bool _mousePress;
        /// <summary>
        /// 鼠标是否在UP按钮上
        /// </summary>
        private bool _mouseInUpButton;
        /// <summary>
        /// All three flags are fixed here and exposed read-only; the graphics and clip rectangle go
        /// straight to the base paint arguments.
        /// </summary>
        public UpDownButtonPaintEventArgs(Graphics graphics, Rectangle clipRect, bool mouseOver, bool mousePress, bool mouseInUpButton)
            : base(graphics, clipRect)
        {
            _mouseOver = mouseOver;
            _mousePress = mousePress;
            _mouseInUpButton = mouseInUpButton;
        }
        public bool MouseOver { get { return _mouseOver; } }
        public bool MousePress { get { return _mousePress; } }
        public bool MouseInUpButton { get { return _mouseInUpButton; } }

    }

}
