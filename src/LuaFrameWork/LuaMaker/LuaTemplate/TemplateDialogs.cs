/*
 * Builds small modal WinForms dialogs for adding or editing template types and templates. Each
 * concrete dialog's constructor stacks labelled text boxes with AddField and then calls
 * AddButtons, which sizes the window from the accumulated row position, so fields must be added
 * before the buttons. Clicking OK runs the subclass's Save, and only a true result closes the
 * dialog. Save looks up existing records through the XML handler singletons, persists the entry
 * and, when TempForm has been assigned, refreshes the template form. The Modify variants reuse the
 * Add layouts with a prefilled, read-only name.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LuaTemplate;

namespace LuaMaker.LuaTemplate
{
    /// <summary>
    /// Base of the template-management dialogs: labelled fields, OK/Cancel, and the template form
    /// to refresh; OK writes the entry to Template\Template.xml.
    /// </summary>
    public abstract class TemplateEditDialog : Form
    {
        /// <summary>
        /// Top of the next row: it starts at 12 and grows by 29 per field, so the third field sits
        /// at 70.
        /// </summary>
        private int nextTop = 12;

        protected TemplateEditDialog(string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
        }

        public TemplateForm TempForm { get; set; }

        protected TextBox AddField(string label, string value)
        {
            // The label is drawn 3 pixels lower than its text box so the two line up.
            Controls.Add(new Label { Text = label, Bounds = new Rectangle(12, nextTop + 3, 80, 20) });
            TextBox box = new TextBox { Text = value ?? string.Empty, Bounds = new Rectangle(95, nextTop, 260, 21) };
            Controls.Add(box);
            nextTop += 29;
            return box;
        }

        protected void AddButtons()
        {
            // Leaves 38 pixels below the last row for the buttons; with two fields nextTop is 70,
            // so the height is 108 and the buttons sit at 75.
            ClientSize = new Size(367, nextTop + 38);
            Button btnOK = new Button { Text = "确定", Bounds = new Rectangle(199, nextTop + 5, 75, 23) };
            // DialogResult is set only after Save succeeds, so a failed check keeps the form open;
            // Cancel closes the dialog through its own DialogResult.
            btnOK.Click += delegate
            {
                if (!Save()) return;
                DialogResult = DialogResult.OK;
            };
            Button btnCancel = new Button { Text = "取消", Bounds = new Rectangle(280, nextTop + 5, 75, 23), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Writes the entry and refreshes the template form; false keeps the dialog open.
        /// </summary>
        protected abstract bool Save();

        /// <summary>
        /// Boxes are checked in order and the check stops at the first one whose trimmed text is
        /// empty, so text made only of spaces counts as empty and only one message is shown.
        /// </summary>
        protected static bool Required(params TextBox[] boxes)
        {
            foreach (TextBox box in boxes)
            {
                if (box.Text.Trim().Length > 0) continue;
                MessageBox.Show("名称不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// 添加(或修改)模板类型：名称和描述；新类型在模板窗体中得到自己的页
    /// </summary>
    public class AddTemplateTypeDialog : TemplateEditDialog
    {
        protected readonly TextBox txtName;
        protected readonly TextBox txtDescription;

        public AddTemplateTypeDialog() : this("添加模板类型", new TemplateProjectType()) { }

        protected AddTemplateTypeDialog(string title, TemplateProjectType type) : base(title)
        {
            txtName = AddField("名称：", type.Name);
            txtDescription = AddField("描述：", type.Description);
            AddButtons();
        }

        protected override bool Save()
        {
            if (!Required(txtName)) return false;
            // An existing type keeps its category, type and target and only gets the new
            // description.
            TemplateProjectType type = XmlHandler_TemplateProjectType.GetInstance().Find(txtName.Text.Trim());
            bool isNew = type == null;
            if (isNew) type = new TemplateProjectType { Category = "TemplateProjectType", Name = txtName.Text.Trim(), Type = "project", Target = "Project" };
            type.Description = txtDescription.Text.Trim();
            XmlHandler_TemplateProjectType.GetInstance().Save(type);
            // Only a newly created type gets a tab page, but the header is updated in both cases.
            if (TempForm != null && isNew) TempForm.CreateTabPageByTempType(type);
            if (TempForm != null) TempForm.SetTabPageHeaderByTempName(type.Name, type.Description);
            return true;
        }
    }

    public class ModifyTemplateTypeDialog : AddTemplateTypeDialog
    {
        /// <summary>
        /// When the name isn't found, only the name is filled in, so saving creates the type.
        /// </summary>
        public ModifyTemplateTypeDialog(string name)
            : base("修改模板类型", XmlHandler_TemplateProjectType.GetInstance().Find(name) ?? new TemplateProjectType { Name = name })
        {
            txtName.ReadOnly = true;
        }
    }

    /// <summary>
    /// 添加(或修改)模板：所属类型、名称、描述、目录和模板文件
    /// </summary>
    public class AddTemplateDialog : TemplateEditDialog
    {
        protected readonly TextBox txtGroup;
        protected readonly TextBox txtName;
        protected readonly TextBox txtDescription;
        protected readonly TextBox txtFolder;
        protected readonly TextBox txtFile;

        /// <summary>
        /// A new template starts with a default folder and an empty group.
        /// </summary>
        public AddTemplateDialog() : this("添加模板", new TemplateProject { Folder = "\\Template\\NormalPrj\\" }, string.Empty) { }

        protected AddTemplateDialog(string title, TemplateProject project, string group) : base(title)
        {
            txtGroup = AddField("模板类型：", group);
            txtName = AddField("名称：", project.Name);
            txtDescription = AddField("描述：", project.Description);
            txtFolder = AddField("目录：", project.Folder);
            txtFile = AddField("模板文件：", project.TemplateFile);
            AddButtons();
        }

        protected override bool Save()
        {
            if (!Required(txtGroup, txtName)) return false;
            // The group's Target becomes the project's Type; an unknown group falls back to
            // "Project".
            TemplateProjectType type = XmlHandler_TemplateProjectType.GetInstance().Find(txtGroup.Text.Trim());
            // The project is built fresh from the text boxes rather than edited in place.
            TemplateProject project = new TemplateProject
            {
                Type = type == null ? "Project" : type.Target, Name = txtName.Text.Trim(), Description = txtDescription.Text.Trim(),
                Folder = txtFolder.Text.Trim(), TemplateFile = txtFile.Text.Trim()
            };
            XmlHandler_TemplateProjcet.GetInstance().Save(project, txtGroup.Text.Trim());
            if (TempForm != null) TempForm.ReLoadCurrentTemplate();
            return true;
        }
    }

    public class ModifyTemplateDialog : AddTemplateDialog
    {
        /// <summary>
        /// The group box is filled from GroupOf so the template is saved back under its current
        /// group.
        /// </summary>
        public ModifyTemplateDialog(string name)
            : base("修改模板", XmlHandler_TemplateProjcet.GetInstance().FindByName(name) ?? new TemplateProject { Name = name },
                XmlHandler_TemplateProjcet.GetInstance().GroupOf(name))
        {
            txtName.ReadOnly = true;
        }
    }
}
