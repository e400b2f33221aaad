/*
 * A dialog where the user picks a dash style, a line width and two colours for a line on a chart.
 * Ten preview panels are painted by two shared handlers, which pick the width or dash pattern from
 * the last character of the panel's name. The caller sets CgInstance and PlineType before showing
 * the form. On submit the choices are packed into one object array and handed to the chart through
 * its PaintLineParam property, and the form then closes.
 */
using System;
using System.Windows.Forms;
using DonetStock;

namespace LuaFrameWork.SMGui.CustomerControls.NewGraph
{
    public partial class PaintLineForm : BaseParentForm
    {
        /// <summary>
        /// The chart that receives the result; its LastClickMp is also used to choose the starting
        /// colours.
        /// </summary>
        StockMonitor.Controls.ChartGraphObj cgInstance;
        PaintLineType plineType;

        /// <summary>
        /// All five style panels share one paint handler and all five width panels share the other,
        /// so a panel's name must end in its digit, 1 to 5, for its preview to be right.
        /// </summary>
        public PaintLineForm()
        {
            InitializeComponent();
            this.pnlType1.Paint += new PaintEventHandler(pnlType1_Paint);
            this.pnlType2.Paint += new PaintEventHandler(pnlType1_Paint);
            this.pnlType3.Paint += new PaintEventHandler(pnlType1_Paint);
            this.pnlType4.Paint += new PaintEventHandler(pnlType1_Paint);
            this.pnlType5.Paint += new PaintEventHandler(pnlType1_Paint);
            this.pnlWidth1.Paint += new PaintEventHandler(pnlWidth1_Paint);
            this.pnlWidth2.Paint += new PaintEventHandler(pnlWidth1_Paint);
            this.pnlWidth3.Paint += new PaintEventHandler(pnlWidth1_Paint);
            this.pnlWidth4.Paint += new PaintEventHandler(pnlWidth1_Paint);
            this.pnlWidth5.Paint += new PaintEventHandler(pnlWidth1_Paint);
        }

        public StockMonitor.Controls.ChartGraphObj CgInstance
        {
            get { return cgInstance; }
            // Finds the first chart panel whose vertical span holds the last click and starts both
            // colour buttons at the reverse of that panel's background colour; if none matches,
            // the designer's white stays.
            set
            {
                cgInstance = value;
                if (cgInstance != null)
                {
                    foreach (ChartPanel p in cgInstance.GetAllChartPanel().Values)
                    {                    
                        if (cgInstance.LastClickMp.Y >= p.Rect.Top && cgInstance.LastClickMp.Y <= p.Rect.Bottom)
                        {
                            this.plColor.CenterColor = StrategyMonitor.SMGui.Utils.DTSTools.GetReverseColor(p.BgBeginColor);
                            this.colorSelect.CenterColor = StrategyMonitor.SMGui.Utils.DTSTools.GetReverseColor(p.BgBeginColor);
                            break;
                        }
                    }
                }
            }
        }

        public PaintLineType PlineType
        {
            get { return plineType; }
            set { plineType = value; }
        }

        /// <summary>
        /// Width is taken from the panel's name suffix and defaults to 1 when no suffix matches.
        /// </summary>
        void pnlWidth1_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(System.Drawing.Color.White);
            Panel p = sender as Panel;
            System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black);

            int width = 1;
            if (p.Name.EndsWith("1"))
            {
                width = 1;
            }
            else if (p.Name.EndsWith("2"))
            {
                width = 2;
            }
            else if (p.Name.EndsWith("3"))
            {
                width = 3;
            }
            else if (p.Name.EndsWith("4"))
            {
                width = 4;
            }
            else if (p.Name.EndsWith("5"))
            {
                width = 5;
            }

            pen.Width = width;

            // The frame and line use pnlType1's size, whichever panel is being painted; the line
            // sits at half the height, e.g. y = 10 for a height of 20.
            e.Graphics.DrawRectangle(System.Drawing.Pens.Black,new System.Drawing.Rectangle(1, 1, pnlType1.Width - 2, pnlType1.Height - 2));
            e.Graphics.DrawLine(pen, 1, pnlType1.Height / 2, pnlType1.Width - 2, pnlType1.Height / 2);            

            pen.Dispose();            
        }

        /// <summary>
        /// Dash patterns give dash and gap lengths scaled by pen width, which is 1 here, so {8, 4}
        /// draws an 8-pixel dash and a 4-pixel gap.
        /// </summary>
        void pnlType1_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(System.Drawing.Color.White);
            Panel p = sender as Panel;
            System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black);
            float[] tp = null;
            if (p.Name.EndsWith("1"))
            {
                tp = new float[] { 1.0f };
            }
            else if (p.Name.EndsWith("2"))
            {
                tp = new float[] { 8.0f, 4.0f };
            }
            else if (p.Name.EndsWith("3"))
            {
                tp = new float[] { 2.0f, 2.0f };
            }
            else if (p.Name.EndsWith("4"))
            {
                tp = new float[] { 6.0f, 2.0f, 2.0f, 2.0f };
            }
            else if (p.Name.EndsWith("5"))
            {
                tp = new float[] { 6.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f };
            }

            // Panel 1 keeps the pen's default solid style, so its one-element array is never
            // applied.
            if (!p.Name.EndsWith("1"))
            {                
                pen.DashPattern = tp;
            }
            e.Graphics.DrawRectangle(System.Drawing.Pens.Black, new System.Drawing.Rectangle(1, 1, pnlType1.Width - 2, pnlType1.Height - 2));
            e.Graphics.DrawLine(pen, 1, pnlType1.Height / 2, pnlType1.Width - 2, pnlType1.Height / 2);

            pen.Dispose();    
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            int width = 1;
            System.Drawing.Color color = this.plColor.CenterColor;
            System.Drawing.Color cselColor = this.colorSelect.CenterColor;
            float[] style = null;

            if (this.rbWidth1.Checked)
            {
                width = 1;
            }
            else if (this.rbWidth2.Checked)
            {
                width = 2;
            }
            else if (this.rbWidth3.Checked)
            {
                width = 3;
            }
            else if (this.rbWidth4.Checked)
            {
                width = 4;
            }
            else if (this.rbWidth5.Checked)
            {
                width = 5;
            }

            // The patterns match the previews, and style 1 gives null, meaning a solid line.
            if (this.rbStyle1.Checked)
            {
                style = null;
            }
            else if (this.rbStyle2.Checked)
            {
                style = new float[] { 8.0f, 4.0f };
            }
            else if (this.rbStyle3.Checked)
            {
                style = new float[] { 2.0f, 2.0f };
            }
            else if (this.rbStyle4.Checked)
            {
                style = new float[] { 6.0f, 2.0f, 2.0f, 2.0f };
            }
            else if (this.rbStyle5.Checked)
            {
                style = new float[] { 6.0f, 2.0f, 2.0f, 2.0f, 2.0f, 2.0f };
            }


            // Positions are fixed, as the chart side reads them in this order: line type name,
            // colour, second colour, width, dash pattern.
            object[] paintParam = new object[] {plineType.ToString(),color,cselColor,width,style}; ;

            // The result is dropped if the chart is missing or disposed, but the form closes
            // either way.
            if (cgInstance != null && !cgInstance.IsDisposed)
            {
                cgInstance.PaintLineParam = paintParam;
            }
            this.Close();
        }
    }
}
