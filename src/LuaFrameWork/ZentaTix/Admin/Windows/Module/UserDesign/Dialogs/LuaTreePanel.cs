/*
 * An owner-drawn list of Lua functions in which each row is a check box followed by a text label,
 * with a translucent highlight on the selected row. The caller fills FunctionList, then calls
 * Calculate to lay out each row's rectangles and resize the control. Until Calculate runs, the
 * rectangles are empty and clicks hit nothing. Mouse clicks and SetSelectedItem update each
 * model's select and check flags and then repaint through DrawGraph. Used this way, at most one
 * row stays checked, and SelectedItem reports the first checked row.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Reflection;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using System.Drawing.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.CutomControl;
using log4net;
using UserDesign.SMGui.Common;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Dialogs
{
    /// <summary>
    /// LuaTreePanel
    /// </summary>
    public class LuaTreePanel : Control
    {
        /// <summary>
        /// List order is both drawing order and hit-test order.
        /// </summary>
        private List<FunctionModel> functionList = new List<FunctionModel>();//use to draw the image
        private List<string> funcnamelist = new List<string>();//function name list

        /// <summary>
        /// X position of every check box; it is also added to the control's final height.
        /// </summary>
        private const int LEFT_MARGIN = 10;

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// creater
        /// </summary>
        public LuaTreePanel()
        {
            InitializeComponent();
            this.BackColor = Color.White;
            this.MouseDown += new MouseEventHandler(LuaTreePanel_MouseDown);
        }

        /// <summary>
        /// Returns the first model with HasChecked set, not the highlighted one, or null when
        /// nothing is checked.
        /// </summary>
        public FunctionModel SelectedItem
        {
            get
            {
                foreach (FunctionModel _functionModel in functionList)
                {
                    if (_functionModel.HasChecked)
                    {
                        return _functionModel;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Checks the first model whose ExecuteLuaFunctionName equals item (case-sensitive) and
        /// clears check and highlight on every other row. A null or unmatched item leaves all rows
        /// cleared.
        /// </summary>
        public void SetSelectedItem(string item)
        {
            bool hasChecked = false;
            foreach (FunctionModel _functionModel in functionList)
            {
                if (_functionModel.ExecuteLuaFunctionName == item && !hasChecked)
                {
                    // Becomes true after the first match, so later models with the same name are
                    // cleared.
                    hasChecked = !hasChecked;
                    _functionModel.HasChecked = true;
                }
                else
                {
                    _functionModel.HasSelect = false;
                    _functionModel.HasChecked = false;
                }
            }
            DrawGraph();

        }

        /// <summary>
        /// Clicking a row's text or check box selects that row, and clicking the check box also
        /// marks it for toggling. Where rectangles overlap, the last row in the list wins.
        /// </summary>
        private void LuaTreePanel_MouseDown(object sender, MouseEventArgs e)
        {
            Point pt = e.Location;
            FunctionModel checkedItem = null;
            FunctionModel selectedItem = null;
            foreach (FunctionModel _functionModel in functionList)
            {
                if (_functionModel.Rect.Contains(pt) || _functionModel.CheckedRect.Contains(pt))
                {
                    selectedItem = _functionModel;

                }
                if (_functionModel.CheckedRect.Contains(pt)) { checkedItem = _functionModel; }


            }
            // The highlight moves to the clicked row. Clicking a check box toggles it and unchecks
            // all others, so clicking a checked box leaves no row checked. A click on empty space
            // changes nothing.
            foreach (FunctionModel _functionModel in functionList)
            {
                if (selectedItem != null)
                {
                    if (_functionModel == selectedItem) { _functionModel.HasSelect = true; }
                    else _functionModel.HasSelect = false;
                }
                if (checkedItem != null)
                {
                    if (_functionModel == checkedItem) { _functionModel.HasChecked = !_functionModel.HasChecked; }
                    else _functionModel.HasChecked = false;
                }
            }
            DrawGraph();

        }

        /// <summary>
        /// Draw the images
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {

            // Draws through its own CreateGraphics target rather than pe.Graphics, then lets the
            // base raise the Paint event.
            DrawGraph();
            base.OnPaint(pe);
        }

        public void DrawGraph()
        {
            BufferedGraphicsContext currentContext = BufferedGraphicsManager.Current;
            Graphics targetGraphics = this.CreateGraphics();
            // Everything is drawn into an off-screen buffer the size of DisplayRectangle, and
            // Render copies it to the window in one step to avoid flicker.
            BufferedGraphics bufferedGraphics = currentContext.Allocate(targetGraphics, DisplayRectangle);
            Graphics g = bufferedGraphics.Graphics;
            g.Clear(this.BackColor);

            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (FunctionModel _functionModel in functionList)
            {
                if (_functionModel.HasSelect == true)
                {
                    // Red at alpha 100, so the label stays readable over the fill.
                    Brush backGroundBrush = new SolidBrush(Color.FromArgb(100, Color.Red));
                    Pen backGroundPen = new Pen(Color.Black);
                    g.FillRectangle(backGroundBrush, _functionModel.Rect);
                    g.DrawRectangle(backGroundPen, _functionModel.Rect);
                    backGroundBrush.Dispose();
                    backGroundPen.Dispose();
                }
                // Drawing into Rect clips the text to the area measured in Calculate.
                g.DrawString(_functionModel.Function, Font, Brushes.Black, _functionModel.Rect);
                if (_functionModel.HasChecked)
                {
                    ControlPaint.DrawCheckBox(g, _functionModel.CheckedRect, ButtonState.Checked);
                }
                else
                {
                    // Unchecked boxes use the flat style.
                    ControlPaint.DrawCheckBox(g, _functionModel.CheckedRect, ButtonState.Flat);
                }


            }
            bufferedGraphics.Render();
            // The buffer and the window Graphics are created and released on every call.
            bufferedGraphics.Dispose();
            targetGraphics.Dispose();
        }

        /// <summary>
        /// Stacks rows downward from y = 2. Each row uses its measured text height plus 3 pixels of
        /// spacing, and the control is then sized to the widest text. For one 50x13 label: check
        /// box (10,1,15,15), text (28,2,52,13), next y = 18, control size 83x28. An empty list
        /// gives 33x12.
        /// </summary>
        public void Calculate()
        {
            int tempHeight = 2;
            int maxWidth = 0;
            for (int i = 0; i < functionList.Count; i++)
            {
                FunctionModel _functionModel = functionList[i];
                string text = _functionModel.Function;

                SizeF sizef = this.CreateGraphics().MeasureString(text, Font);
                // The first row sets the starting width, and later rows only widen it. Widths are
                // truncated to whole pixels.
                if (i == 0) maxWidth = (int)sizef.Width;
                else if (sizef.Width > maxWidth) { maxWidth = (int)sizef.Width; }

                // The 15x15 check box sits one pixel above its text. The text starts 18 pixels
                // after the margin, which is the box width plus a 3-pixel gap.
                _functionModel.CheckedRect = new Rectangle(LEFT_MARGIN, tempHeight - 1, 15, 15);
                _functionModel.Rect = new Rectangle(LEFT_MARGIN + 18, tempHeight, (int)sizef.Width + 2, (int)sizef.Height);
                tempHeight += ((int)sizef.Height + 3);


            }

            this.Size = new Size(maxWidth + 5 + 18 + LEFT_MARGIN, tempHeight + LEFT_MARGIN);

        }

        /// <summary>
        /// Hidden from property grids.
        /// </summary>
        [Browsable(false)]
        public List<string> Funcnamelist
        {
            get { return funcnamelist; }
            set { funcnamelist = value; }
        }
        [Browsable(false)]
        public List<FunctionModel> FunctionList
        {
            get { return functionList; }
            // Replacing the list needs a new Calculate call so the new models get rectangles.
            set { functionList = value; }
        }
        /// <summary>
        /// DrawModel
        /// </summary>
        public class FunctionModel
        {
            /// <summary>
            /// Text shown on the row.
            /// </summary>
            string function = string.Empty;
            public string Function
            {
                get { return function; }
                set { function = value; }
            }
            /// <summary>
            /// Name matched by SetSelectedItem.
            /// </summary>
            string executeLuaFunctionName = string.Empty;
            public string ExecuteLuaFunctionName
            {
                get { return executeLuaFunctionName; }
                set { executeLuaFunctionName = value; }
            }

            /// <summary>
            /// Text area set by Calculate; used for hit tests and the highlight.
            /// </summary>
            System.Drawing.Rectangle rect = new Rectangle();
            public System.Drawing.Rectangle Rect
            {
                get { return rect; }
                set { rect = value; }
            }
            /// <summary>
            /// Drives the translucent highlight.
            /// </summary>
            bool hasSelect = false;
            public bool HasSelect
            {
                get { return hasSelect; }
                set { hasSelect = value; }
            }

            int lineNumber = -1;
            public int LineNumber
            {
                get { return lineNumber; }
                set { lineNumber = value; }
            }

            /// <summary>
            /// Check box area set by Calculate; clicks here also toggle HasChecked.
            /// </summary>
            System.Drawing.Rectangle checkedRect = new System.Drawing.Rectangle();
            public System.Drawing.Rectangle CheckedRect
            {
                get { return checkedRect; }
                set { checkedRect = value; }
            }
            /// <summary>
            /// The flag SelectedItem reports.
            /// </summary>
            bool hasChecked = false;
            public bool HasChecked
            {
                get { return hasChecked; }
                set { hasChecked = value; }
            }

        }



    }
}
