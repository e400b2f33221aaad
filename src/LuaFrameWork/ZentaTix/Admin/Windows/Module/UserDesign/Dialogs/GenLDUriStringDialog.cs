/*
 * A small always-on-top window shows one read-only string, preselected by SetLDUri, beside a
 * button that copies it to the clipboard.
 */
using System.Windows.Forms;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Dialogs
{
    /// <summary>
    /// Shows the reference path (LD URI) of a layer or control so it can be copied into Lua code.
    /// </summary>
    public class GenLDUriStringDialog : Form
    {
        private readonly TextBox uriTextBox = new TextBox();

        public GenLDUriStringDialog()
        {
            uriTextBox.Dock = DockStyle.Fill;
            uriTextBox.ReadOnly = true;
            Button copy = new Button();
            copy.Text = "复制";
            copy.Dock = DockStyle.Right;
            copy.Click += delegate
            {
                // Clipboard.SetText rejects an empty string, so an empty box leaves the clipboard
                // as it was.
                if (uriTextBox.Text.Length > 0) Clipboard.SetText(uriTextBox.Text);
            };
            // Added before the button so the button docks first and takes the right edge, and the
            // box fills what remains.
            Controls.Add(uriTextBox);
            Controls.Add(copy);
            Text = "引用路径";
            ClientSize = new System.Drawing.Size(520, 26);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
        }

        public void SetLDUri(string uri)
        {
            uriTextBox.Text = uri;
            uriTextBox.SelectAll();
        }
    }
}
