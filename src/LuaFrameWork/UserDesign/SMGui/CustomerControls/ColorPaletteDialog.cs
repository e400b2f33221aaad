/*
 * Shows a small modal palette form with 40 fixed colours as clickable panels in an 8 by 5 grid,
 * plus a button that opens the system ColorDialog. A caller positions and opens it through
 * showDlg, then reads DialogResult and Color. Swatch clicks and a confirmed system dialog both end
 * in Pick, which stores the colour, sets OK and closes. Escape closes with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UserDesign.SMGui.CustomerControls
{
    /// <summary>
    /// The colour drop-down of CustomColorButton: a borderless palette of 40 colours opened at a
    /// screen point, with "其他颜色…" for the system colour dialog. Clicking a colour sets Color
    /// and DialogResult.OK; Escape or clicking elsewhere cancels.
    /// </summary>
    public class ColorPaletteDialog : Form
    {
        /// <summary>
        /// Row-major order: index i sits at column i % 8 and row i / 8, so the 40 entries fill
        /// exactly five rows of eight. A 41st entry would land at y = 94 and overlap the button.
        /// </summary>
        private static readonly Color[] Palette =
        {
            Color.Black, Color.FromArgb(153, 51, 0), Color.FromArgb(51, 51, 0), Color.FromArgb(0, 51, 0), Color.FromArgb(0, 51, 102), Color.Navy, Color.FromArgb(51, 51, 153), Color.FromArgb(51, 51, 51),
            Color.Maroon, Color.FromArgb(255, 102, 0), Color.Olive, Color.Green, Color.Teal, Color.Blue, Color.FromArgb(102, 102, 153), Color.Gray,
            Color.Red, Color.FromArgb(255, 153, 0), Color.FromArgb(153, 204, 0), Color.FromArgb(51, 153, 102), Color.FromArgb(51, 204, 204), Color.FromArgb(51, 102, 255), Color.Purple, Color.FromArgb(153, 153, 153),
            Color.Magenta, Color.FromArgb(255, 204, 0), Color.Yellow, Color.Lime, Color.Cyan, Color.FromArgb(0, 204, 255), Color.FromArgb(153, 51, 102), Color.Silver,
            Color.FromArgb(255, 153, 204), Color.FromArgb(255, 204, 153), Color.FromArgb(255, 255, 153), Color.FromArgb(204, 255, 204), Color.FromArgb(204, 255, 255), Color.FromArgb(153, 204, 255), Color.FromArgb(204, 153, 255), Color.White
        };

        /// <summary>
        /// Grid pitch in pixels; each swatch is Cell - 2 wide, which leaves a 2-pixel gap between
        /// neighbours.
        /// </summary>
        private const int Cell = 18;

        public Color Color { get; private set; }

        public ColorPaletteDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
            // Manual is required so that the Location set in showDlg is used instead of a computed
            // start position.
            StartPosition = FormStartPosition.Manual;
            // Lets the form's KeyDown handler see Escape even while the button or another child
            // has focus.
            KeyPreview = true;
            // Width 8*18 + 8 = 152 holds the grid plus 4-pixel margins. Height 5*18 + 36 = 126
            // leaves room for the 23-pixel button placed at y = 98.
            ClientSize = new Size(8 * Cell + 8, 5 * Cell + 36);
            for (int i = 0; i < Palette.Length; i++)
            {
                Panel swatch = new Panel();
                swatch.BackColor = Palette[i];
                swatch.BorderStyle = BorderStyle.FixedSingle;
                swatch.Size = new Size(Cell - 2, Cell - 2);
                swatch.Location = new Point(4 + (i % 8) * Cell, 4 + (i / 8) * Cell);
                swatch.Cursor = Cursors.Hand;
                // Copied on each pass because a for loop's i is one shared variable. If the
                // handlers captured i directly, they would all read 40 after the loop and index
                // past Palette.
                Color color = Palette[i];
                swatch.Click += delegate { Pick(color); };
                Controls.Add(swatch);
            }
            Button more = new Button();
            more.Text = "其他颜色…";
            more.Location = new Point(4, 5 * Cell + 8);
            more.Size = new Size(8 * Cell, 23);
            // The system dialog is owned by this palette. If it is cancelled, the palette stays
            // open for another choice.
            more.Click += delegate
            {
                using (ColorDialog dialog = new ColorDialog())
                {
                    dialog.FullOpen = true;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        Pick(dialog.Color);
                    }
                }
            };
            Controls.Add(more);
            KeyDown += delegate (object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
            };
        }

        /// <summary>Opens the palette with its top-left corner at the screen point (x, y) and waits for a choice.</summary>
        public void showDlg(Control parent, int x, int y)
        {
            Location = new Point(x, y);
            DialogResult = DialogResult.Cancel;
            if (parent != null)
            {
                ShowDialog(parent);
            }
            else
            {
                ShowDialog();
            }
        }

        /// <summary>
        /// Color is written before Close so it is ready when ShowDialog returns. After a cancel it
        /// keeps its previous value (Color.Empty on a new instance), so callers should check
        /// DialogResult first.
        /// </summary>
        private void Pick(Color color)
        {
            Color = color;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
