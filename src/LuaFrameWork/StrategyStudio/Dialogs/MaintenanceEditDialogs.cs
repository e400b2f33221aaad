/*
 * Provides small fixed-size edit dialogs that share one layout. A base form stacks one label and
 * one control per field from the top down and adds OK and Cancel buttons near the bottom edge.
 * Each subclass adds its fields in its constructor and can override IsValid. OK closes the dialog
 * with DialogResult.OK only when IsValid returns true, so a subclass that shows a message and
 * returns false keeps the dialog open. Callers fill the public boxes and properties before
 * ShowDialog and read them back afterwards. The module dialog also previews the icon picked from a
 * name-to-bytes map that the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using StrategyStudio.WebServicesInterface;

namespace StrategyStudio.Dialogs
{
    /// <summary>
    /// Edits HTML as source text.
    /// </summary>
    public class HtmlEditor : TextBox
    {
        public HtmlEditor()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Both;
        }

        public string GetHTMLData()
        {
            return Text;
        }

        public void SetHTMLData(string html)
        {
            // A null input is stored as an empty string, so the editor's text is not left unset
            // after this call.
            Text = html ?? string.Empty;
        }
    }

    /// <summary>
    /// Base of the maintenance edit dialogs: labelled fields and OK/Cancel.
    /// </summary>
    public class MaintenanceEditDialog : Form
    {
        /// <summary>
        /// Top edge, in pixels, of the next field. Each AddField call moves it down by the field
        /// height plus an 8-pixel gap. Example: two 21-pixel fields go at 12 and 41, and the next
        /// field starts at 70.
        /// </summary>
        private int nextTop = 12;

        /// <summary>
        /// height is the client height. The buttons sit 35 pixels above the bottom, so a subclass
        /// must pick a height that leaves room below its last field. For example, the role dialog's
        /// rows end at 99 and its buttons start at 105.
        /// </summary>
        protected MaintenanceEditDialog(int height)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(400, height);
            Button btnOK = new Button { Text = "确定", Bounds = new Rectangle(232, height - 35, 75, 23) };
            // OK has no DialogResult of its own, so a click or Enter closes the dialog only when
            // IsValid passes. Cancel closes through the DialogResult set on it.
            btnOK.Click += delegate { if (IsValid()) DialogResult = DialogResult.OK; };
            Button btnCancel = new Button { Text = "取消", Bounds = new Rectangle(313, height - 35, 75, 23), DialogResult = DialogResult.Cancel };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// The label sits 3 pixels below the control's top so their text lines up. The control
        /// fills the 283-pixel column that starts at x 105. The same control is returned so a
        /// subclass can add it and keep it in a field in one statement.
        /// </summary>
        protected T AddField<T>(string label, T control, int height) where T : Control
        {
            Controls.Add(new Label { Text = label, Bounds = new Rectangle(12, nextTop + 3, 90, 20) });
            control.SetBounds(105, nextTop, 283, height);
            Controls.Add(control);
            nextTop += height + 8;
            return control;
        }

        /// <summary>
        /// The base check accepts any input. Subclasses override it to keep the dialog open on bad
        /// input.
        /// </summary>
        protected virtual bool IsValid()
        {
            return true;
        }
    }

    /// <summary>
    /// 角色名称和描述(也用于修改DTS用户的描述)
    /// </summary>
    public class MaintenanceRoleDialog : MaintenanceEditDialog
    {
        public TextBox txtRole;
        private readonly TextBox txtDescription;

        /// <summary>
        /// A height of 140 fits the 21-pixel name row and the 50-pixel description row above the
        /// buttons.
        /// </summary>
        public MaintenanceRoleDialog()
            : base(140)
        {
            txtRole = AddField("名称：", new TextBox(), 21);
            txtDescription = AddField("描述：", new TextBox { Multiline = true }, 50);
        }

        public string RoleName
        {
            get { return txtRole.Text; }
            set { txtRole.Text = value; }
        }

        public string Description
        {
            get { return txtDescription.Text; }
            set { txtDescription.Text = value; }
        }

        public string StrRoleID { get; set; }

        /// <summary>
        /// "Modify" when an existing role is edited
        /// </summary>
        public string Operation { get; set; }

        /// <summary>
        /// A name made only of spaces counts as empty. The message box caption is the dialog's
        /// Text, which callers set.
        /// </summary>
        protected override bool IsValid()
        {
            if (RoleName.Trim().Length > 0) return true;
            MessageBox.Show(this, "名称不能为空！", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return false;
        }
    }

    /// <summary>
    /// 解决方案：名称、图标地址、描述(HTML)和管理员(只有管理员能指定)
    /// </summary>
    public class MaintenanceSolutionDialog : MaintenanceEditDialog
    {
        public TextBox txtSolution;
        public TextBox txtIconURL;
        public TextBox txtSubAdmin;
        public HtmlEditor htmlEditor;

        /// <summary>
        /// The administrator box is created disabled unless isAdmin is true, so the caller's flag
        /// alone decides whether it can be edited. A height of 300 leaves room for the 150-pixel
        /// description editor.
        /// </summary>
        public MaintenanceSolutionDialog(WebServices4SLSM webService, bool isAdmin)
            : base(300)
        {
            Text = "解决方案";
            txtSolution = AddField("名称：", new TextBox(), 21);
            txtIconURL = AddField("图标地址：", new TextBox(), 21);
            txtSubAdmin = AddField("管理员：", new TextBox { Enabled = isAdmin }, 21);
            htmlEditor = AddField("描述：", new HtmlEditor(), 150);
        }

        protected override bool IsValid()
        {
            if (txtSolution.Text.Trim().Length > 0) return true;
            MessageBox.Show(this, "解决方案名不能为空！", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return false;
        }
    }

    /// <summary>
    /// 模块：名称、图标(从服务器的图标中选)、描述和逻辑模块ID
    /// </summary>
    public class MaintenanceModuleDialog : MaintenanceEditDialog
    {
        public TextBox txtModule;
        public TextBox txtDescription;
        public TextBox txtLogicModuleID;
        public PictureBox pictureBox;
        private readonly ComboBox cbbIcon;
        private readonly Dictionary<string, byte[]> icons;

        /// <summary>
        /// A null map is replaced by an empty one, so the icon list is empty and every preview
        /// lookup finds nothing.
        /// </summary>
        public MaintenanceModuleDialog(Dictionary<string, byte[]> icons)
            : base(260)
        {
            Text = "模块";
            this.icons = icons ?? new Dictionary<string, byte[]>();
            txtModule = AddField("名称：", new TextBox(), 21);
            cbbIcon = AddField("图标：", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 21);
            pictureBox = AddField(string.Empty, new PictureBox { SizeMode = PictureBoxSizeMode.Zoom }, 40);
            txtDescription = AddField("描述：", new TextBox { Multiline = true }, 50);
            txtLogicModuleID = AddField("逻辑模块ID：", new TextBox(), 21);
            // Each key of the map becomes one choice, in the order the dictionary enumerates its
            // keys.
            foreach (string name in this.icons.Keys) cbbIcon.Items.Add(name);
            cbbIcon.SelectedIndexChanged += cbbIcon_SelectedIndexChanged;
        }

        /// <summary>
        /// 选中图标的文件名
        /// </summary>
        public string IconUrl
        {
            get { return cbbIcon.SelectedItem as string ?? string.Empty; }
            // Only the file-name part of the given value is matched against the list. A full path
            // ending in a known icon name therefore selects that icon, and an unknown name selects
            // nothing.
            set { cbbIcon.SelectedItem = Path.GetFileName(value ?? string.Empty); }
        }

        private void cbbIcon_SelectedIndexChanged(object sender, EventArgs e)
        {
            byte[] data;
            // IconUrl is empty when nothing is selected. A name missing from the map leaves the
            // current picture in place.
            if (!icons.TryGetValue(IconUrl, out data)) return;
            using (MemoryStream ms = new MemoryStream(data))
            {
                // The image is copied into a new Bitmap before the stream is disposed, because an
                // image read from a stream needs that stream to stay open.
                pictureBox.Image = new Bitmap(Image.FromStream(ms));
            }
        }
    }
}
