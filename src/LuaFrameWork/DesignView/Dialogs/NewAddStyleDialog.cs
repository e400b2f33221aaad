/*
 * Creates a style from NewStyle.xml in the startup directory's Template folder and lets the user
 * edit it in a property grid. CreateNewStyle must be called, and return true, before the dialog is
 * shown. OK runs Confirm, which refuses an empty name or one already in the style list. Otherwise
 * Confirm has the style write its XML node and closes with DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;
using UserDesign.SMGui.Common;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects;

namespace DesignView.Dialogs
{
    /// <summary>
    /// 添加样式：由模板 Template\NewStyle.xml 建一个样式，属性表里填名称与内容；名称不能与已有样式重复。
    /// </summary>
    public class NewAddStyleDialog : NewBaseDialog
    {
        private readonly PropertyGrid propertyGrid = new PropertyGrid();

        public NewAddStyleDialog()
        {
            Text = "添加新Style";
            ClientSize = new Size(360, 420);
            propertyGrid.Dock = DockStyle.Fill;
            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 40;
            Button ok = new Button();
            ok.Text = "确定";
            ok.Location = new Point(124, 8);
            // OK has no DialogResult, so it closes the dialog only through Confirm.
            ok.Click += delegate { Confirm(); };
            Button cancel = new Button();
            cancel.Text = "取消";
            cancel.Location = new Point(205, 8);
            cancel.DialogResult = DialogResult.Cancel;
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            Controls.Add(propertyGrid);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public CustomerStyle CustomerStyle { get; private set; }

        public bool CreateNewStyle()
        {
            CustomerStyle = new CustomerStyle();
            // If the template fails to load, this returns false and the grid shows nothing, while
            // CustomerStyle still refers to the new, unloaded style.
            if (!CustomerStyle.LoadFromXml(Application.StartupPath + "\\Template\\NewStyle.xml"))
            {
                return false;
            }
            propertyGrid.SelectedObject = CustomerStyle;
            return true;
        }

        private void Confirm()
        {
            // Uniqueness is checked against the keys of the shared handler's StyleList.
            if (string.IsNullOrEmpty(CustomerStyle.Name) || XmlHandler.GetInstance4XML().StyleList.ContainsKey(CustomerStyle.Name))
            {
                MessageBox.Show("Style的名称为空或已存在", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The write happens only after the name checks, so a refused name leaves the XML
            // untouched.
            CustomerStyle.WriteXmlNode();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
