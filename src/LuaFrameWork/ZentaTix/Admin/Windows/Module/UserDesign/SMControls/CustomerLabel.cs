/*
 * A Label built from an EventCondition that applies its text, size, position, font, alignment,
 * border and back colour. When SubBit is true, numeric text is reformatted with group separators,
 * keeping as many decimal places as the text already has.
 */
using System;
using System.Windows.Forms;
using UserDesign.SMGui.Common;
using System.ComponentModel;
using System.Drawing;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    public class CustomerLabel : Label
    {
        private bool subBit;
        /// <summary>
        /// 是否转化为证券精度
        /// </summary>
        public bool SubBit
        {
            get { return subBit; }
            // Setting the value reformats the current text at once; text assigned later is not
            // reformatted until SubBit is set again.
            set { subBit = value; dealWithSubBit(); }
        }

        /// <summary>
        /// Counts the digits after the first '.' and formats the parsed value with "N" and that
        /// count, for example "1234.50" gives N2 and "1,234.50", and "1234" gives N0 and "1,234".
        /// Text that does not parse as a decimal is left unchanged.
        /// </summary>
        private void dealWithSubBit()
        {
            if (!subBit)
                return;
            decimal tempData;
            if (!decimal.TryParse(this.Text, out tempData))
                return;

            int digit = 0;
            if (this.Text.IndexOf(".") != -1)
            {
                digit = this.Text.Length - this.Text.IndexOf(".") - 1;
            }
            this.Text = tempData.ToString("N" + digit.ToString());
        }

        private System.ComponentModel.IContainer components;
        public CustomerLabel()
        {
            InitializeComponent();
        }
        /// <summary>
        /// subBit is still false at this point, so the dealWithSubBit call returns without changing
        /// the text.
        /// </summary>
        public CustomerLabel(EventCondition eventCondition)
        {
            InitializeComponent();
            initLabel(eventCondition);
            dealWithSubBit();
        }
        private void initLabel(EventCondition eventCondition)
        {
            this.Name = eventCondition.Name;
            if (eventCondition.DisplayName != null)
                this.Text = eventCondition.DisplayName;
            if (eventCondition.Position != null)
            {
                if (eventCondition.Position.Size != null)
                {
                    // AutoSize is switched off so the given Size is kept and not recalculated from
                    // the text.
                    this.AutoSize = false;
                    this.Size = new Size(eventCondition.Position.Size.W, eventCondition.Position.Size.H);
                }
                if (eventCondition.Position.Upleft != null)
                    this.Location = new Point(eventCondition.Position.Upleft.X, eventCondition.Position.Upleft.Y);
            }

            if(eventCondition.Font!=null)
            {
                FontStyle style=FontStyle.Regular;
                if (eventCondition.Font.Italic)
                    style |= FontStyle.Italic;
                if (eventCondition.Font.Bold)
                    style |= FontStyle.Bold;
                this.Font = new Font(eventCondition.Font.Type, eventCondition.Font.Size, style);
                if(eventCondition.Font.Color!=null)
                    this.ForeColor=eventCondition.Font.Color;
            }
            this.Visible = eventCondition.Visible;
            //字体处理
            this.Font = StringHandler.GetSuitableFont(this.Font, this);
            // The horizontal alignment maps to the vertically centred ContentAlignment of the same
            // side.
            switch(eventCondition.TextAlign)
            {
                case System.Windows.Forms.HorizontalAlignment.Left:
                    this.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    break;
                case System.Windows.Forms.HorizontalAlignment.Center:
                    this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    break;
                case System.Windows.Forms.HorizontalAlignment.Right:
                    this.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                    break;
            }

            // Only the value 1 selects Fixed3D; any other value keeps the default border.
            if (eventCondition.BorderStyle == 1)
            {
                this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            }

            // Color.Empty means no colour was given, so the inherited back colour is kept.
            if (eventCondition.BackColor != Color.Empty)
                this.BackColor = eventCondition.BackColor;
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
