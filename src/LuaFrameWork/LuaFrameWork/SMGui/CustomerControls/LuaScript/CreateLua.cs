/*
 * A dialog that creates an empty Lua script for the workspace given by guid. Ok_Click validates
 * the trimmed name and rejects it if the chosen list (common or private) already holds it. It then
 * writes the empty file name + ".lua" through LuaManager, opens a new editor tab for it via
 * codeEdit, and closes the dialog.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using LuaFrameWork.SollaZo.CustomerControls.LuaScript;

namespace LuaFrameWork.SMGui.CustomerControls.LuaScript
{
    /// <summary>
    /// The editor's "new script" dialog: a name and whether the script is common or private; OK writes
    /// the empty script and opens it in a new tab of the editor.
    /// </summary>
    public class CreateLua : BaseParentForm
    {
        private readonly CodeEdit codeEdit;
        private readonly string guid;
        private readonly TextBox txtName = new TextBox();
        private readonly RadioButton rbPrivate = new RadioButton();
        private readonly RadioButton rbCommon = new RadioButton();

        public CreateLua(CodeEdit codeEdit, string guid)
        {
            this.codeEdit = codeEdit;
            this.guid = guid;
            Text = "新建脚本";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 110);
            Controls.Add(new Label { Text = "名称:", Location = new Point(12, 15), AutoSize = true });
            txtName.SetBounds(60, 12, 225, 21);
            rbPrivate.Text = "私有";
            // Private is the default. Both radio buttons share one container, so checking one
            // clears the other.
            rbPrivate.Checked = true;
            rbPrivate.SetBounds(60, 42, 80, 20);
            rbCommon.Text = "公共";
            rbCommon.SetBounds(150, 42, 80, 20);
            // DialogResult.None keeps the dialog open when validation fails; Ok_Click closes it
            // itself once it succeeds.
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.None };
            ok.SetBounds(130, 75, 75, 23);
            ok.Click += Ok_Click;
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            cancel.SetBounds(210, 75, 75, 23);
            Controls.AddRange(new Control[] { txtName, rbPrivate, rbCommon, ok, cancel });
            // Enter triggers ok's Click, so Enter also runs the validation.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void Ok_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            // The name becomes a file name, so it is rejected if it is empty after trimming or
            // contains a character that Path forbids in file names.
            if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                BaseMessageBox.Show("请输入有效的脚本名称。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            LuaType luaType = rbCommon.Checked ? LuaType.Common : LuaType.Private;
            // Only the list of the chosen type is checked, so the same name can exist as both a
            // common and a private script.
            if ((luaType == LuaType.Common ? LuaManager.GetInstance().GetCommonLuaList(guid) : LuaManager.GetInstance().GetPrivateLuaList(guid)).ContainsKey(name))
            {
                BaseMessageBox.Show("脚本\"" + name + "\"已经存在。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The file is written before the tab opens, so the tab refers to a script that already
            // exists.
            LuaManager.GetInstance().WriteLua(guid, name + ".lua", string.Empty, luaType);
            LuaTag tag = new LuaTag();
            // The tag holds the bare name, with no ".lua" added.
            tag.Path = name;
            tag.LuaType = luaType;
            tag.CodePanel = new ScintillaNETPanel();
            tag.CodePanel.NotInSmFlag = false;
            codeEdit.DropDownNewTab(tag, true);
            // The dialog is reached only after the script has been written and its tab opened.
            Close();
        }
    }
}
