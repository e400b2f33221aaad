/*
 * Builds the controls that the graph editor's dialogs share. These are a colour button whose
 * current colour is kept in its Tag and read back with ColorOf, an auto-sized caption, an
 * OK/Cancel pair wired to a caller's apply callback, and a combo box filled with a lay's
 * conditions. Callers place everything at fixed pixel points. AddOkCancel reads the form's
 * ClientSize, so the form must be sized before it is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using UserDesign.SMGui.Common;

namespace DesignView.Dialogs
{
    /// <summary>Small pieces shared by the graph editor's dialogs (background, title, shape).</summary>
    internal static class GraphDialogParts
    {
        /// <summary>A button that shows a colour and lets the user pick another one.</summary>
        public static Button ColorButton(Color color, Point location)
        {
            Button button = new Button();
            button.Location = location;
            button.Size = new Size(80, 23);
            button.FlatStyle = FlatStyle.Flat;
            // An empty colour (nothing chosen yet) is shown as the window colour, but the Tag
            // keeps Color.Empty so ColorOf can still report that no colour was picked.
            button.BackColor = color.IsEmpty ? SystemColors.Window : color;
            button.Tag = color;
            // The handler starts the picker from Tag rather than BackColor, so it opens on the
            // stored colour; cancelling the picker leaves both Tag and BackColor as they were.
            button.Click += delegate
            {
                using (ColorDialog dialog = new ColorDialog())
                {
                    dialog.Color = (Color)button.Tag;
                    if (dialog.ShowDialog(button.FindForm()) == DialogResult.OK)
                    {
                        button.Tag = dialog.Color;
                        button.BackColor = dialog.Color;
                    }
                }
            };
            return button;
        }

        public static Color ColorOf(Button colorButton)
        {
            // Only valid for buttons made by ColorButton, whose Tag is set to a Color when the
            // button is built and again after each accepted pick.
            return (Color)colorButton.Tag;
        }

        public static Label Caption(string text, Point location)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Location = location;
            return label;
        }

        /// <summary>Adds OK and Cancel at the bottom right; OK runs apply and closes when it returns true.</summary>
        public static void AddOkCancel(Form form, Func<bool> apply)
        {
            Button ok = new Button();
            ok.Text = "确定";
            ok.Size = new Size(75, 23);
            // Positions are measured from the current client size: OK is 166 px and Cancel 85 px
            // in from the right, both 35 px above the bottom. For a 320 by 300 client area, OK
            // lands at (154, 265) and Cancel at (235, 265).
            ok.Location = new Point(form.ClientSize.Width - 166, form.ClientSize.Height - 35);
            ok.Click += delegate
            {
                // When apply returns false the form stays open, so the callback can show its own
                // message and the user can correct the input.
                if (apply())
                {
                    form.DialogResult = DialogResult.OK;
                    form.Close();
                }
            };
            Button cancel = new Button();
            cancel.Text = "取消";
            cancel.Size = new Size(75, 23);
            cancel.Location = new Point(form.ClientSize.Width - 85, form.ClientSize.Height - 35);
            // Cancel closes the form through its DialogResult alone and never calls apply.
            cancel.DialogResult = DialogResult.Cancel;
            form.Controls.Add(ok);
            form.Controls.Add(cancel);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
        }

        /// <summary>Fills a combo box with the lay's condition fields (index order, shown by display name).</summary>
        public static void FillFields(ComboBox combo, Lay lay)
        {
            combo.Items.Clear();
            if (lay == null || lay.Condition == null)
            {
                return;
            }
            foreach (Condition condition in lay.Condition)
            {
                // A condition with Name "p1" and ShowName "Price" shows as "p1 (Price)", and
                // without a ShowName as just "p1". Items keep the lay's order, so an item's index
                // is the condition's index.
                string shown = string.IsNullOrEmpty(condition.ShowName) ? condition.Name : condition.Name + " (" + condition.ShowName + ")";
                combo.Items.Add(shown);
            }
        }
    }
}
