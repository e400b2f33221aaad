/*
 * Static pass-throughs to MessageBox.Show. Each overload hands its arguments on unchanged and
 * returns the DialogResult of the button the user chose.
 */
using System.Windows.Forms;

namespace LuaFrameWork.SMGui.CustomerControls.BaseControl
{
    /// <summary>
    /// The client's modal message box: MessageBox, titled with CommonClass.DtsMsgTitle when the
    /// caller gives no title.
    /// </summary>
    public class BaseMessageBox
    {
        /// <summary>
        /// Only this overload supplies a caption of its own; every other overload shows exactly the
        /// caption it is given.
        /// </summary>
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text, CommonClass.DtsMsgTitle);
        }

        /// <summary>
        /// A null or empty caption is passed on as is and does not fall back to
        /// CommonClass.DtsMsgTitle.
        /// </summary>
        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
        {
            return MessageBox.Show(text, caption, buttons, icon, defaultButton, options);
        }

        /// <summary>
        /// This is the only overload that takes an owner window, so it is the one to use when the
        /// box must belong to a particular form.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
