/*
 * Shows a control's left, top, width and height in four numeric boxes and, on OK, applies them as
 * the control's new bounds.
 */
using System.Drawing;
using System.Windows.Forms;

namespace StrategyMonitor.SMGui.CustomerControls
{
    /// <summary>
    /// 位置属性: the position and size of a workspace control, shown and changed (the control's
    /// Dock is lifted when a value is applied).
    /// </summary>
    public class ChangePositionOrSize : Form
    {
        private readonly Control target;
        /// <summary>
        /// Order is X, Y, width, height, the same as in names, current and the Rectangle built on
        /// OK.
        /// </summary>
        private readonly NumericUpDown[] values = new NumericUpDown[4];

        public ChangePositionOrSize(Control target)
        {
            this.target = target;
            Text = "位置属性";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(220, 160);
            string[] names = { "X", "Y", "宽", "高" };
            int[] current = { target.Left, target.Top, target.Width, target.Height };
            for (int i = 0; i < 4; i++)
            {
                Controls.Add(new Label { Text = names[i], Bounds = new Rectangle(12, 14 + i * 28, 40, 20) });
                // Minimum and Maximum are set before Value, so a current size or position outside
                // -10000 to 10000 makes this assignment throw.
                values[i] = new NumericUpDown { Minimum = -10000, Maximum = 10000, Value = current[i], Bounds = new Rectangle(60, 12 + i * 28, 140, 21) };
                Controls.Add(values[i]);
            }
            Button ok = new Button { Text = "确定", Bounds = new Rectangle(125, 126, 75, 23) };
            ok.Click += delegate
            {
                // Docking is cleared first so layout does not override the new bounds.
                target.Dock = DockStyle.None;
                target.Bounds = new Rectangle((int)values[0].Value, (int)values[1].Value, (int)values[2].Value, (int)values[3].Value);
                Close();
            };
            Controls.Add(ok);
            // Pressing Enter runs the same click handler.
            AcceptButton = ok;
        }
    }
}
