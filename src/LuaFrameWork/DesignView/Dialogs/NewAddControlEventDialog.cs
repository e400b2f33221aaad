/*
 * Creates a control event from NewControlEvent.xml in the startup directory's Template folder and
 * lets the user edit it in a property grid. CreateNewControlEvent must be called, and return true,
 * before the dialog is shown. OK runs Confirm, which refuses an empty name or one already listed
 * for the current workspace. Otherwise Confirm writes the name into the event's XML node and
 * closes with DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;
using UserDesign.SMGui.Common;

namespace DesignView.Dialogs
{
    /// <summary>
    /// 添加控件面板：由模板 Template\NewControlEvent.xml 建一个控件事件，属性表里填名称等；
    /// 名称不能与当前工作区已有的控件面板重复。
    /// </summary>
    public class NewAddControlEventDialog : NewBaseDialog
    {
        private readonly PropertyGrid propertyGrid = new PropertyGrid();

        public NewAddControlEventDialog()
        {
            Text = "添加新控件面板";
            ClientSize = new Size(360, 480);
            propertyGrid.Dock = DockStyle.Fill;
            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 40;
            Button ok = new Button();
            ok.Text = "确定";
            ok.Location = new Point(124, 8);
            // OK has no DialogResult of its own, so it closes the dialog only when Confirm accepts
            // the name.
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

        public CustomEvent ControlEvent { get; private set; }

        public bool CreateNewControlEvent()
        {
            ControlEvent = new CustomEvent();
            // If the template fails to load, this returns false and the grid shows nothing, though
            // ControlEvent still refers to the new, unloaded object.
            if (!ControlEvent.LoadFromXml(Application.StartupPath + "\\Template\\NewControlEvent.xml"))
            {
                return false;
            }
            propertyGrid.SelectedObject = ControlEvent;
            return true;
        }

        private void Confirm()
        {
            XmlHandler handler = XmlHandler.GetInstance4XML();
            // If the current workspace has no entry in ControlEventList yet, any non-empty name is
            // accepted.
            if (string.IsNullOrEmpty(ControlEvent.Name)
                || (handler.ControlEventList.ContainsKey(handler.CurrentWorkSpaceID) && handler.ControlEventList[handler.CurrentWorkSpaceID].ContainsKey(ControlEvent.Name)))
            {
                MessageBox.Show("控件面板的名称为空或已存在", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The grid edits only the object, so the name is copied into its XML node here, before
            // the dialog closes.
            handler.SetXmlNodeValue(ControlEvent.ObjectXmlNode, "Name", ControlEvent.Name);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
