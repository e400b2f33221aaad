/*
 * Builds a Windows Forms surface from a control event definition held by the workspace for guid,
 * then lets other code read and write the inputs it made. The constructor resolves the event,
 * creates the group boxes and panels first so that AddTo can find them by name, then adds buttons,
 * labels and link labels, and last runs AddField for each condition. Place and AddTo share the
 * containers list, and AddField records each input in fields by condition name.
 * GetFieldComponentList and SetFieldValues later look inputs up in that dictionary.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LuaFrameWork.SMGui.Common;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Utils;

namespace LuaFrameWork.SMGui.CustomerControls
{
    /// <summary>
    /// A lay of type 5 or 6: the controls of a control event (the lay's CONTROLEVENTOBJECT,
    /// "Ws.Name", looked up in the workspace's control events) laid out in the workspace itself:
    /// group boxes and panels first, then the buttons, labels and link labels, then a caption
    /// and an input for each field. The buttons act on the fields through GetFieldValue and
    /// GetFieldComponentList; table and tree actions fill them through SetFieldValues.
    /// </summary>
    public class CustomerControlEvent : UserControl
    {
        private readonly Lay layInfo;
        private readonly string guid;
        /// <summary>
        /// Containers in condition order. AddTo takes the first whose Name matches, and a container
        /// can only go inside one listed before it, because it is placed before it is added here.
        /// </summary>
        private readonly List<Control> containers = new List<Control>();
        /// <summary>
        /// Keyed by condition name. A repeated name replaces the entry, but both controls stay on
        /// the surface.
        /// </summary>
        private readonly Dictionary<string, Control> fields = new Dictionary<string, Control>();

        /// <summary>The drop-down a field opens; closed when another tab is chosen.</summary>
        public ToolStripDropDown tsdd = new ToolStripDropDown();

        /// <summary>
        /// attDict, which may be null, overrides a condition's default value by condition name.
        /// </summary>
        public CustomerControlEvent(Lay layInfo, Dictionary<string, string> attDict, string guid)
        {
            this.layInfo = layInfo;
            this.guid = guid;
            // The receiver must hold exactly one dot with text after it. For example, "Ws.Quote"
            // gives dot 2 and key "Quote", while "Quote", "a.b.c" and "Ws." return at once and
            // leave the control empty and unnamed. The part before the dot is not checked.
            string receiver = layInfo.ControlEventObject ?? string.Empty;
            int dot = receiver.IndexOf('.');
            if (dot < 0 || dot != receiver.LastIndexOf('.') || dot == receiver.Length - 1 || BaseForm.GetSingleXmlPart(guid) == null)
            {
                return;
            }
            CustomEvent controlEvent;
            // An event name missing from the workspace's ControlEventList also leaves the control
            // empty.
            if (!BaseForm.GetSingleXmlPart(guid).ControlEventList.TryGetValue(receiver.Substring(dot + 1), out controlEvent))
            {
                return;
            }
            this.Name = controlEvent.Name;
            // The designer writes an event that has no colour of its own as RGB(0,0,0) and reads that back as unset.
            if (controlEvent.BackColor.A != 0 && controlEvent.BackColor.ToArgb() != Color.Black.ToArgb())
            {
                // A colour with alpha zero, such as an empty Color, is skipped as well, so the
                // control keeps its inherited back colour.
                this.BackColor = controlEvent.BackColor;
            }
            // Without a stored size, the control keeps its default size.
            if (controlEvent.InEventDlgSize != null)
            {
                this.Size = new Size(controlEvent.InEventDlgSize.Width, controlEvent.InEventDlgSize.Height);
            }
            // The first pass builds containers only, so that every later control can be parented
            // into them regardless of condition order.
            foreach (EventCondition condition in controlEvent.Condition)
            {
                if (condition.DisplayType == ToolString.DataType.GRID_TYPE || condition.DisplayType == 0x21)
                {
                    // A GRID_TYPE condition becomes a group box captioned with its name; a 0x21
                    // condition becomes an uncaptioned panel.
                    Control container = condition.DisplayType == ToolString.DataType.GRID_TYPE ? (Control)new GroupBox() { Text = condition.Name } : new Panel();
                    // Children refer to the container by this name. For example, a condition with
                    // Name "g1" and Value "Orders" collects the controls whose GroupBoxName or
                    // PanelName is "Orders".
                    container.Name = string.IsNullOrEmpty(condition.Value) ? condition.Name : condition.Value;
                    Place(container, condition.Position, condition.Visible, condition.CtrlEnable, condition.GroupBoxName, condition.PanelName);
                    containers.Add(container);
                }
            }
            if (controlEvent.ButtonList != null)
            {
                foreach (ControlEventButton button in controlEvent.ButtonList)
                {
                    // Buttons, labels and link labels go straight to AddTo without Place, so no
                    // Location, Size, Visible or Enabled is set on them here.
                    AddTo(new CustomerButton(button, guid), button.GroupBoxName, button.PanelName);
                }
            }
            if (controlEvent.LabelList != null)
            {
                foreach (EventCondition label in controlEvent.LabelList)
                {
                    AddTo(new CustomerLabel(label, guid), label.GroupBoxName, label.PanelName);
                }
            }
            if (controlEvent.LinkLableList != null)
            {
                foreach (ControlEventLinkLabel link in controlEvent.LinkLableList)
                {
                    AddTo(new CustomerLinkLable(link, guid), link.GroupBoxName, link.PanelName);
                }
            }
            // The second pass visits every condition again. AddField skips the container types,
            // since they were already built.
            foreach (EventCondition condition in controlEvent.Condition)
            {
                AddField(condition, attDict);
            }
        }

        private void AddField(EventCondition condition, Dictionary<string, string> attDict)
        {
            Control field;
            switch (condition.DisplayType)
            {
                // These display types produce no input. The containers exist already, and the tab
                // types, 0x23 and 0x24 get nothing here.
                case ToolString.DataType.GRID_TYPE:
                case 0x21:
                case ToolString.DataType.TAB_PAGE_TYPE:
                case ToolString.DataType.TAB_CTRL_TYPE:
                case 0x23:
                case 0x24:
                    return;
                case ToolString.DataType.DOUBLE_TYPE:
                case ToolString.DataType.LONG_TYPE:
                    // LONG_TYPE allows 16 digits after the decimal point and DOUBLE_TYPE allows 7.
                    field = new CustomTextBox() { DigitAfterDecimalPoint = condition.DisplayType == ToolString.DataType.LONG_TYPE ? 16u : 7u };
                    break;
                case ToolString.DataType.BOOLEAN_TYPE:
                case ToolString.DataType.DATA_TYPE:
                    // The first character of PasswordChar masks the input, and an empty string
                    // gives no mask. Only DATA_TYPE is multiline.
                    field = new BaseTextBox() { Multiline = condition.DisplayType == ToolString.DataType.DATA_TYPE, PasswordChar = condition.PasswordChar.Length > 0 ? condition.PasswordChar[0] : '\0' };
                    break;
                case ToolString.DataType.INT2_TYPE:
                    field = new CustomerCheckBox(guid) { AutoSize = true, Text = condition.Label != null ? condition.Label.DisplayName : condition.Name, Tag = condition.CheckBoxProperty, OnClickStr = condition.OnClick };
                    break;
                case 0x17:
                    // When RadionButtonProperty is null, the Tag falls back to CheckBoxProperty.
                    field = new CustomerRadioButton(guid) { AutoSize = true, Text = condition.Label != null ? condition.Label.DisplayName : condition.Name, Tag = (object)condition.RadionButtonProperty ?? condition.CheckBoxProperty, OnClickStr = condition.OnClick };
                    break;
                case ToolString.DataType.LIST_TYPE:
                case ToolString.DataType.LIST2_TYPE:
                case ToolString.DataType.LIST3_TYPE:
                    field = new CustomerComboBox(condition, condition.DisplayType, guid);
                    break;
                case ToolString.DataType.SPIN_TYPE:
                    field = new CustomerSpin(condition, guid);
                    break;
                case ToolString.DataType.STATIC_TEXT_TYPE:
                    field = new Label() { Text = condition.DisplayName };
                    break;
                case ToolString.DataType.RICH_TEXT_BOX_TYPE:
                    field = new RichTextBox();
                    break;
                case ToolString.DataType.DATE_TIME_TYPE:
                    field = new DateTimePicker();
                    break;
                case 0x1E:
                    TableFilterTextBox filter = new TableFilterTextBox();
                    filter.Field = condition.Name;
                    field = filter;
                    break;
                case 0x22:
                    field = Temperature(condition);
                    break;
                case 0x25:
                    field = new CustomerImage(condition, guid);
                    break;
                // Any display type not listed becomes a plain CustomTextBox.
                default:
                    field = new CustomTextBox();
                    break;
            }
            // Check boxes and radio buttons show their caption as Text, so only other fields get a
            // separate label. It needs a label position and is always enabled.
            if (condition.Label != null && condition.Label.Position != null && condition.DisplayType != ToolString.DataType.INT2_TYPE && condition.DisplayType != 0x17)
            {
                Label caption = new Label() { AutoSize = true, Text = condition.Label.DisplayName };
                Place(caption, condition.Label.Position, condition.Label.Visible, true, condition.GroupBoxName, condition.PanelName);
            }
            field.Name = condition.Name;
            string value;
            // A value found in attDict wins even when it is empty. An empty entry therefore blocks
            // condition.Value, and the check below then leaves the field unset.
            if (attDict == null || !attDict.TryGetValue(condition.Name, out value))
            {
                value = condition.Value;
            }
            // An empty value leaves a label's or a check box's caption as it is.
            if (!string.IsNullOrEmpty(value))
            {
                SetValue(field, value);
            }
            Place(field, condition.Position, condition.Visible, condition.CtrlEnable, condition.GroupBoxName, condition.PanelName);
            // Registered after placing, so GetFieldComponentList and SetFieldValues can reach the
            // field by condition name.
            fields[condition.Name] = field;
        }

        /// <summary>
        /// A thermometer (display type 34) as the designer's builder makes it, from the condition's
        /// TemperatureProperty; its double-click reads Ec, which stays empty here.
        /// </summary>
        private static Control Temperature(EventCondition condition)
        {
            // ForeColor is black unless a condition font gives FColor below.
            CustomTemperature temperature = new CustomTemperature() { Ec = new global::UserDesign.SMGui.Common.EventCondition(), ForeColor = Color.Black };
            if (condition.Font != null)
            {
                temperature.FColor = condition.Font.Color;
                temperature.Font = StringHandler.ProcessCustomFont(condition.Font);
            }
            TemperatureProperty property = condition.TemperatureProperty;
            if (property != null)
            {
                temperature.Title = property.Title;
                temperature.MaxValue = property.MaxValue;
                temperature.BarWidth = property.BarWidth;
                temperature.BgColor = property.BgColor;
                temperature.BorderColor = property.BorderColor;
                temperature.ShowScale = property.ShowScale;
                temperature.ScaleWidth = property.ScaleWidth;
                // Each entry in TiList is added in list order.
                property.TiList.ForEach(temperature.AddTemperatureInfo);
            }
            return temperature;
        }

        /// <summary>
        /// Visible and Enabled are set before the control is parented, and Location only when the
        /// position has an upper-left corner.
        /// </summary>
        private void Place(Control control, Position position, bool visible, bool enabled, string groupBoxName, string panelName)
        {
            if (position != null && position.Upleft != null)
            {
                control.Location = new Point(position.Upleft.X, position.Upleft.Y);
            }
            // An auto-sized label keeps the size its text gives it, so a stored size is not
            // applied to it.
            if (position != null && position.Size != null && !(control is Label && ((Label)control).AutoSize))
            {
                control.Size = new Size(position.Size.W, position.Size.H);
            }
            control.Visible = visible;
            control.Enabled = enabled;
            AddTo(control, groupBoxName, panelName);
        }

        /// <summary>
        /// Into the group box or panel named, else onto the event itself.
        /// </summary>
        private void AddTo(Control control, string groupBoxName, string panelName)
        {
            // The group box name wins over the panel name. For example, GroupBoxName "g1" with
            // PanelName "p1" searches only for "g1", and if "g1" is not found, the control goes
            // onto the event itself rather than into "p1".
            string parentName = !string.IsNullOrEmpty(groupBoxName) ? groupBoxName : panelName;
            Control parent = string.IsNullOrEmpty(parentName) ? null : containers.Find(c => c.Name == parentName);
            (parent ?? this).Controls.Add(control);
            // Each control is brought above the siblings added before it, so where they overlap,
            // later ones are drawn on top.
            control.BringToFront();
        }

        private static void SetValue(Control field, string value)
        {
            // SetFieldValues can pass a null value, which leaves the field unchanged.
            if (value == null)
            {
                return;
            }
            // Only "1" or "true" in any case checks a box or radio button. Any other text, such as
            // "yes" or "", unchecks it.
            bool on = value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
            if (field is CheckBox)
            {
                ((CheckBox)field).Checked = on;
            }
            else if (field is RadioButton)
            {
                ((RadioButton)field).Checked = on;
            }
            else if (field is NumericUpDown)
            {
                decimal number;
                // Text that does not parse leaves the spinner as it was. A parsed number is
                // clamped, so "150" on a spinner with maximum 100 gives 100.
                if (decimal.TryParse(value, out number))
                {
                    ((NumericUpDown)field).Value = Math.Max(((NumericUpDown)field).Minimum, Math.Min(((NumericUpDown)field).Maximum, number));
                }
            }
            else if (field is TableFilterTextBox)
            {
                ((TableFilterTextBox)field).Value = value;
            }
            else
            {
                // All other controls, including the date picker and rich text box, take the raw
                // text.
                field.Text = value;
            }
        }

        public int GetLayID()
        {
            return layInfo.LayID;
        }

        /// <summary>
        /// The fields an action names in its field map (by field or by parameter, a scope before
        /// the last dot ignored); all fields when the map is empty.
        /// </summary>
        public List<object> GetFieldComponentList(ActionReceiver actionReceiver)
        {
            List<object> list = new List<object>();
            // A null receiver, a null map or an empty map returns every field in dictionary order.
            if (actionReceiver == null || actionReceiver.FieldMap == null || actionReceiver.FieldMap.Count == 0)
            {
                list.AddRange(fields.Values);
                return list;
            }
            foreach (FieldMapField map in actionReceiver.FieldMap.Values)
            {
                // Both the field and the parameter name are tried, so one map entry can add two
                // fields.
                foreach (string name in new string[] { map.Field, map.Param })
                {
                    // Only the text after the last dot is used. "Ws.Price" gives "Price", and a
                    // name with no dot is used whole, because LastIndexOf returns -1.
                    string key = name == null ? null : name.Substring(name.LastIndexOf('.') + 1);
                    Control field;
                    // The Contains check keeps a field listed once when several entries name it.
                    if (key != null && fields.TryGetValue(key, out field) && !list.Contains(field))
                    {
                        list.Add(field);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Puts the value of the field named by the receiver into every row of values.
        /// </summary>
        public List<Dictionary<string, string>> GetFieldValue(ActionReceiver field, List<Dictionary<string, string>> values)
        {
            return EventDialog.GetControlValue(this, field, values);
        }

        /// <summary>
        /// Keys that name no field are ignored. Unlike AddField, an empty value is applied here, so
        /// it clears text and unchecks boxes.
        /// </summary>
        public void SetFieldValues(Dictionary<string, string> fieldValueDic)
        {
            foreach (KeyValuePair<string, string> item in fieldValueDic)
            {
                Control field;
                if (fields.TryGetValue(item.Key, out field))
                {
                    SetValue(field, item.Value);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The drop-down is not among Controls here, so base.Dispose would not reach it.
                tsdd.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
