/*
 * A collection editor dialog built on BaseCollectionEditorDialog that sizes the inherited list box
 * and property grid, installs an empty collection composite command and places itself when loaded.
 * All instances share a static open count, which shifts each newly loaded dialog further right and
 * down and drops by one when a dialog closes. Each layout pass moves the property grid's splitter
 * through reflection.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;

#endregion

namespace ZentaTix.Admin.Windows.Module.UserDesign.Dialogs
{
    /// <summary>
    /// An editor for List<typeparam name="T"></typeparam> types.
    /// </summary>
    public class ListCollectionEditorDialog : BaseCollectionEditorDialog
    {
        #region FormClosing

        /// <summary>
        /// Raised in SetDialogLocation on Load and lowered on FormClosed.
        /// </summary>
        private static int m_OpenCount = 0;

        #endregion

        #region IDisposable Implementation

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent

        private IContainer components;

        private void InitializeComponent()
        {
            Commands.CollectionCompositeCommand collectionCompositeCommand = new Commands.CollectionCompositeCommand();
            this.SuspendLayout();
            // 
            // ListCollectionEditorDialog
            // 
            this.lbItems .Size = new System .Drawing .Size(156,388);
            this.propertyGrid .Size = new System .Drawing .Size(544,422);
            this.propertyGrid.SelectedGridItemChanged += new SelectedGridItemChangedEventHandler(propertyGrid_SelectedGridItemChanged);
            this.propertyGrid.Click += new EventHandler(propertyGrid_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.ClientSize = new Size(775, 490);

            collectionCompositeCommand.CommandList = null;
            collectionCompositeCommand.Instance = null;
            collectionCompositeCommand.PropertyName = null;
            collectionCompositeCommand.Tip = null;
            this.CompositeCommand = collectionCompositeCommand;
            this.Name = "ListCollectionEditorDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new EventHandler(
                delegate
                    {
                        SetDialogLocation();
                    });
            this.FormClosed += new FormClosedEventHandler(
                delegate
                {
                    m_OpenCount--;
                });

            this.ResumeLayout(false);

        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ListCollectionEditorDialog"/> class.
        /// </summary>
        public ListCollectionEditorDialog()
        {
            InitializeComponent();

        }  

        #endregion

        void propertyGrid_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
        }

        private void SetDialogLocation()
        {
            // Centres on the primary screen first; for an 800-pixel-wide form on a 1920-pixel
            // screen, Left is 560.
            this.Left = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
            this.Top = (Screen.PrimaryScreen.Bounds.Height - this.Height) / 2;

            // The increment comes before the offset, so the first dialog already sits 20 pixels
            // off centre (580 in that example).
            m_OpenCount++;
            this.Left += 20 * m_OpenCount;
            this.Top += 20 * m_OpenCount;

        }

        private void propertyGrid_Click(object sender, EventArgs e)
        {

        }


        protected override void OnLayout(LayoutEventArgs e)
        {
            // Splitter position in pixels.
            int px1 = 120;

            // Relies on the grid's third child control being the one that owns the splitter.
            Control c = propertyGrid.Controls[2];
            Type ct = c.GetType();
            // Checking first skips the call where the method is absent, instead of InvokeMember
            // throwing.
            if (ct.GetMethod("MoveSplitterTo", BindingFlags.Instance | BindingFlags.NonPublic) != null) // Mono's grid has no such method
            ct.InvokeMember("MoveSplitterTo",
                BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod,
                null, c, new object[] { px1 }); 
            
            base.OnLayout(e);
        }
    }
}
