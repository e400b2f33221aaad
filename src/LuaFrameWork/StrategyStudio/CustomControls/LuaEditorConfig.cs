/*
 * Dialog that loads five editor settings from its configuration section through
 * Tools.GetSysConfigItemValue, each with a default, and shows them in controls. It writes all five
 * back with Tools.SetSysConfigItemValue only when OK is clicked. Flags are stored as "1" or "0",
 * the font as family and size joined by a semicolon, and the background as one of the two combo
 * box items. Cancel closes the form and writes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Tools = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools;

namespace StrategyStudio.CustomControls
{
    /// <summary>
    /// Lua编辑器设置(System/LuaEditorConfig)：字体、行号、折叠、背景色、结构树与语法树
    /// </summary>
    public class LuaEditorConfig : Form
    {
        private const string Section = "System/LuaEditorConfig";
        private readonly Label lblFont = new Label();
        private readonly CheckBox chkLineNumber = new CheckBox { Text = "显示行号" };
        private readonly CheckBox chkFolder = new CheckBox { Text = "显示折叠" };
        private readonly CheckBox chkStructure = new CheckBox { Text = "显示结构树和语法树" };
        private readonly ComboBox cbbBackColor = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// Font setting as text in the form family;size, for example "微软雅黑;9"; the font dialog
        /// changes it and OK saves it.
        /// </summary>
        private string font;

        public LuaEditorConfig()
        {
            Text = "编辑器设置";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(320, 200);
            font = Tools.GetSysConfigItemValue(Section, "LuaEditorFont", "微软雅黑;9");
            lblFont.SetBounds(12, 15, 200, 20);
            lblFont.Text = "字体：" + font;
            Button btnFont = new Button { Text = "字体...", Bounds = new Rectangle(233, 11, 75, 23) };
            btnFont.Click += btnFont_Click;
            chkLineNumber.SetBounds(12, 45, 200, 20);
            chkFolder.SetBounds(12, 70, 200, 20);
            chkStructure.SetBounds(12, 95, 200, 20);
            Controls.Add(new Label { Text = "背景色：", Bounds = new Rectangle(12, 125, 60, 20) });
            cbbBackColor.SetBounds(75, 122, 100, 21);
            cbbBackColor.Items.AddRange(new object[] { "白", "黑" });
            chkLineNumber.Checked = Tools.GetSysConfigItemValue(Section, "IsDisplayLineNumber", "1") == "1";
            chkFolder.Checked = Tools.GetSysConfigItemValue(Section, "IsDisplayFolder", "1") == "1";
            chkStructure.Checked = Tools.GetSysConfigItemValue(Section, "IsDisplayLuaStuctureAndAst", "0") == "1";
            // Any stored value other than "黑" shows as "白", so an item is always selected and the
            // cast in btnOK_Click gets a string.
            cbbBackColor.SelectedItem = Tools.GetSysConfigItemValue(Section, "LuaEditorControlBackColor", "白") == "黑" ? "黑" : "白";
            Button btnOK = new Button { Text = "确定", Bounds = new Rectangle(152, 165, 75, 23) };
            btnOK.Click += btnOK_Click;
            // A button whose DialogResult is Cancel closes the modal form by itself, without a
            // handler.
            Button btnCancel = new Button { Text = "取消", Bounds = new Rectangle(233, 165, 75, 23), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lblFont, btnFont, chkLineNumber, chkFolder, chkStructure, cbbBackColor, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            string[] parts = font.Split(';');
            float size;
            using (FontDialog dialog = new FontDialog())
            {
                // A missing or unparsable size falls back to 9; for example, "Consolas" alone
                // opens at Consolas 9.
                dialog.Font = new Font(parts[0], parts.Length > 1 && float.TryParse(parts[1], out size) ? size : 9f);
                if (dialog.ShowDialog(this) != DialogResult.OK) return;
                // The size is written here and later parsed with the current culture, so a value
                // such as 10.5 round-trips on the same machine.
                font = dialog.Font.FontFamily.Name + ";" + dialog.Font.Size;
                lblFont.Text = "字体：" + font;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Tools.SetSysConfigItemValue(Section, "LuaEditorFont", font);
            Tools.SetSysConfigItemValue(Section, "IsDisplayLineNumber", chkLineNumber.Checked ? "1" : "0");
            Tools.SetSysConfigItemValue(Section, "IsDisplayFolder", chkFolder.Checked ? "1" : "0");
            Tools.SetSysConfigItemValue(Section, "IsDisplayLuaStuctureAndAst", chkStructure.Checked ? "1" : "0");
            Tools.SetSysConfigItemValue(Section, "LuaEditorControlBackColor", (string)cbbBackColor.SelectedItem);
            // Setting DialogResult on a modal form closes it and returns OK to ShowDialog's
            // caller.
            DialogResult = DialogResult.OK;
        }
    }
}
