using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using StrategyMonitor.SMGui.Common;

namespace StrategyMonitor.SMGui.CustomerControls
{
    /// <summary>
    /// An in-event ("InEvent.Name") or a table's GUI event as a dialog of its own: the event's
    /// panel, filled with the values it is opened with. OK sends the event as the panel does.
    /// </summary>
    public class EventDialog : BaseParentForm
    {
        public delegate void UpdateTables();

        private readonly EventPanel eventPanel;
        private readonly string guid;

        public EventDialog(string receiverObject, Dictionary<string, string> fieldValues, string guid)
            : this(new EventPanel(receiverObject, guid), guid)
        {
            eventPanel.SetFieldValues(fieldValues);
        }

        /// <summary>
        /// The dialog for table rows: it shows the first row's values; with dealMultiLine, OK
        /// sends the event once for each row.
        /// </summary>
        public EventDialog(string receiverObject, List<Dictionary<string, string>> rows, bool dealMultiLine, string guid)
            : this(new EventPanel(receiverObject, guid), guid)
        {
            if (rows != null && rows.Count > 0)
            {
                eventPanel.SetFieldValues(rows[0]);
                if (dealMultiLine && rows.Count > 1)
                {
                    eventPanel.MultiLineRows = rows;
                }
            }
        }

        public EventDialog(string receiverObject, Table tableInformation, string guid)
            : this(new EventPanel(receiverObject, tableInformation, guid), guid)
        {
        }

        private EventDialog(EventPanel panel, string guid)
        {
            this.guid = guid;
            this.eventPanel = panel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            if (panel.CustomEvent != null)
            {
                this.Text = panel.CustomEvent.Describ;
            }
            this.ClientSize = panel.Size;
            panel.Dock = DockStyle.Fill;
            this.Controls.Add(panel);
        }

        /// <summary>
        /// Lets what is behind the dialog show through where the event's back colour is
        /// Transparent.
        /// </summary>
        public void SetTransparent()
        {
            if (CustomEvent != null && CustomEvent.BackColor == Color.Transparent)
            {
                this.BackColor = Color.Magenta;
                this.TransparencyKey = Color.Magenta;
            }
        }

        public string ReceiverObject
        {
            get { return eventPanel.ReceiverObject; }
        }

        public Common.CustomEvent CustomEvent
        {
            get { return eventPanel.CustomEvent; }
        }

        /// <summary>
        /// Raised when a confirmed OK changes the tables the dialog was opened from.
        /// </summary>
        public event UpdateTables updateTablesEvent
        {
            add { eventPanel.updateTablesEvent += new EventPanel.UpdateTables(value); }
            remove { eventPanel.updateTablesEvent -= new EventPanel.UpdateTables(value); }
        }

        /// <summary>
        /// Puts the values of the dialog's controls that field's map names into every row of values
        /// (into a new row when there is none).
        /// </summary>
        public List<Dictionary<string, string>> GetFieldValue(ActionReceiver field, List<Dictionary<string, string>> values)
        {
            return GetControlValue(this, field, values);
        }

        /// <summary>
        /// The values of the controls under parent that field's FieldMap names, each put into every
        /// row under its Field: the board writes a button's own scope as its ReceiverScope with
        /// the controls' names as the map's fields. A combo gives its selected value (the key of
        /// "2:Sell"), as the event panel sends it.
        /// </summary>
        internal static List<Dictionary<string, string>> GetControlValue(Control parent, ActionReceiver field, List<Dictionary<string, string>> values)
        {
            if (values == null)
            {
                values = new List<Dictionary<string, string>>();
            }
            if (field == null || field.FieldMap == null || field.FieldMap.Count == 0)
            {
                return values;
            }
            if (values.Count == 0)
            {
                values.Add(new Dictionary<string, string>());
            }
            foreach (FieldMapField map in field.FieldMap.Values)
            {
                Control[] found = parent.Controls.Find(map.Field, true);
                if (found.Length == 0)
                {
                    continue;
                }
                string value;
                if (found[0] is CheckBox || found[0] is RadioButton)
                {
                    value = (found[0] is CheckBox ? ((CheckBox)found[0]).Checked : ((RadioButton)found[0]).Checked) ? "1" : "0";
                }
                else if (found[0] is NumericUpDown)
                {
                    value = ((NumericUpDown)found[0]).Value.ToString();
                }
                else if (found[0] is ComboBox && ((ComboBox)found[0]).SelectedValue != null)
                {
                    value = ((ComboBox)found[0]).SelectedValue.ToString();
                }
                else
                {
                    value = found[0].Text;
                }
                foreach (Dictionary<string, string> row in values)
                {
                    row[map.Field] = value;
                }
            }
            return values;
        }
    }
}
