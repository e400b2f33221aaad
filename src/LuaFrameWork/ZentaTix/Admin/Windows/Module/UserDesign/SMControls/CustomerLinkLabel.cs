/*
 * A WinForms LinkLabel whose appearance is copied from a ControlEventLinkLabel description: name,
 * text, size, location, font, colours, visibility and text alignment. The constructor that takes a
 * description runs InitializeComponent before initLinkLabel, so the components container exists
 * first. The parameterless constructor leaves the default LinkLabel settings. Dispose releases
 * that container along with the base control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UserDesign.SMGui.Common;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects;


namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    public class CustomerLinkLabel : LinkLabel
    {
        private System.ComponentModel.IContainer components;

        public CustomerLinkLabel()
        {
            InitializeComponent();
        }


        public CustomerLinkLabel(ControlEventLinkLabel controlEventLinkLabel)
        {
            InitializeComponent();
            initLinkLabel(controlEventLinkLabel);
        }

        private void initLinkLabel(ControlEventLinkLabel controlEventLinkLabel)
        {
            this.Name = controlEventLinkLabel.Name;
            // Name is copied unconditionally, but a null DisplayName keeps whatever Text the
            // control already has.
            if (controlEventLinkLabel.DisplayName != null)
            {
                this.Text = controlEventLinkLabel.DisplayName;
            }

            if (controlEventLinkLabel.Position != null)
            {
                if (controlEventLinkLabel.Position.Size != null)
                {
                    // AutoSize must be switched off before Size is set; otherwise the label would
                    // resize itself to its text and discard the given width and height.
                    this.AutoSize = false;
                    this.Size = new System.Drawing.Size(controlEventLinkLabel.Position.Size.W, controlEventLinkLabel.Position.Size.H);
                }
                if (controlEventLinkLabel.Position.Upleft != null)
                {
                    this.Location = new System.Drawing.Point(controlEventLinkLabel.Position.Upleft.X, controlEventLinkLabel.Position.Upleft.Y);
                }
            }

            if (controlEventLinkLabel.Font != null)
            {
                // Styles combine as flags, and Regular is zero: with Italic and Bold both true the
                // result is Italic|Bold, and with neither it stays Regular.
                FontStyle fontStyle = FontStyle.Regular;
                if (controlEventLinkLabel.Font.Italic)
                {
                    fontStyle = fontStyle | FontStyle.Italic;
                }
                if (controlEventLinkLabel.Font.Bold)
                {
                    fontStyle = fontStyle | FontStyle.Bold;
                }

                this.Font = new System.Drawing.Font(controlEventLinkLabel.Font.Type, controlEventLinkLabel.Font.Size, fontStyle);

                this.ForeColor = controlEventLinkLabel.Font.Color;
            }

            // Visibility is always copied, even when Position or Font is null.
            this.Visible = controlEventLinkLabel.Visible;
            // Replaces the font with what StringHandler.GetSuitableFont returns for the current
            // font and this control, so it comes after the size and font above; with no Font
            // entry, the inherited default font is what gets passed.
            Font = StringHandler.GetSuitableFont(this.Font, this, 1f);
            
            LinkColor = controlEventLinkLabel.LinkColor;
            VisitedLinkColor = controlEventLinkLabel.VisitedLinkColor;
            DisabledLinkColor = controlEventLinkLabel.DisabledLinkColor;
            ActiveLinkColor = controlEventLinkLabel.ActiveLinkColor;
            this.BackColor = controlEventLinkLabel.BackColor;

            // Each of the three mapped values centres the text vertically; any other Alignment
            // value leaves the default TextAlign unchanged.
            if (controlEventLinkLabel.TextAlign == Alignment.center)
            {
                this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            }
            else if (controlEventLinkLabel.TextAlign == Alignment.left)
            {
                this.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            }
            else if (controlEventLinkLabel.TextAlign == Alignment.right)
            {
                this.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            }
        }

        #region Component Designer generated code
		
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // The null check guards against a components container that was never created.
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
		
        #endregion
    }
}
