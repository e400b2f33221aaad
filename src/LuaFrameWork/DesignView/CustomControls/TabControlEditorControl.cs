using System;
using System.Drawing;
using System.Windows.Forms;
using StrategyStudio.MainForms;
using UserDesign.SMGui.Common;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using PropertyValueChangedEventArgs = System.Windows.Forms.PropertyValueChangedEventArgs;

namespace DesignView.CustomControls
{
    /// <summary>
    /// Designer page of one sub's TabControl: a live preview (DTSTabControl) of its heads and
    /// pages, edited through the property grid (colours, title font, head style, pages). Save
    /// writes the TabControl element and its pages back into the layout XML and raises SaveChange
    /// with this editor as sender; the main form then refreshes the sub from Sub.ObjectXmlNode.
    /// </summary>
    public class TabControlEditorControl : BaseControl
    {
        private readonly Panel mainPanel = new Panel();
        private DTSTabControl preview;
        private CustomTabControl tabControl;

        public TabControlEditorControl()
        {
            mainPanel.Dock = DockStyle.Fill;
            mainPanel.BackColor = SystemColors.AppWorkspace;
            mainPanel.Padding = new Padding(10);
            Controls.Add(mainPanel);
            Name = "TabControlEditorControl";
            TabText = "选项卡编辑器";
            mainToolStrip.Items.Insert(0, saveToolStripButton);
            mainToolStrip.Items.Insert(0, redoToolStripButton);
            mainToolStrip.Items.Insert(0, undoToolStripButton);
            mainToolStrip.Tag = "TabControl";
            mainContextMenuStrip.Items.Insert(0, tsmiSave);
            mainContextMenuStrip.Items.Insert(0, tsmiRedo);
            mainContextMenuStrip.Items.Insert(0, tsmiUndo);
            mainContextMenuStrip.Renderer = new MenuRender();
            setUndoRedoEnadbe();
        }

        /// <summary>The TabControl the editor was opened for (the designer's object).</summary>
        public CustomTabControl SendTabControl { get; set; }

        /// <summary>The TabControl being edited (the main form keys its editors by its XML node).</summary>
        public CustomTabControl CustomTabControl
        {
            get { return tabControl; }
        }

        /// <summary>The sub that holds the TabControl.</summary>
        public Sub Sub
        {
            get
            {
                if (tabControl != null && tabControl.Sub != null) return tabControl.Sub;
                return SendTabControl == null ? null : SendTabControl.Sub;
            }
        }

        /// <summary>Shows the TabControl in the preview.</summary>
        public void InitTabControl(CustomTabControl customTabControl)
        {
            tabControl = customTabControl;
            RebuildPreview();
        }

        private void RebuildPreview()
        {
            mainPanel.SuspendLayout();
            if (preview != null)
            {
                mainPanel.Controls.Remove(preview);
                preview.Dispose();
                preview = null;
            }
            if (tabControl != null)
            {
                preview = new DTSTabControl();
                preview.Dock = DockStyle.Fill;
                preview.CustomTabControl = tabControl;
                preview.BgColor = tabControl.BgColor;
                preview.SelectedBgColor = tabControl.SelectedBgColor;
                preview.SelectedFgColor = tabControl.SelectedFgColor;
                preview.TabBgColor = tabControl.TabBgColor;
                preview.TabLineColor = tabControl.TabLineColor;
                preview.TabHeadStyle = tabControl.TabHeadStyle;
                if (tabControl.TitleFont != null)
                {
                    preview.TitleFont = StringHandler.ProcessCustomFont(tabControl.TitleFont);
                    preview.FgColor = tabControl.TitleFont.Color;
                }
                if (tabControl.TabPages != null)
                {
                    foreach (CustomTabPage page in tabControl.TabPages)
                    {
                        preview.AddTabPage(page);
                    }
                }
                preview.ShowTab();
                mainPanel.Controls.Add(preview);
            }
            mainPanel.ResumeLayout(true);
        }

        public override void OnPropertyChanged(object sender, PropertyValueChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            RebuildPreview();
        }

        /// <summary>Writes the TabControl and its pages into the XML, then lets the main form reload the sub.</summary>
        public override void OnSave(object sender, EventArgs e)
        {
            if (tabControl != null)
            {
                tabControl.WriteXmlNode();
                if (tabControl.TabPages != null)
                {
                    foreach (CustomTabPage page in tabControl.TabPages)
                    {
                        page.WriteXmlNode();
                    }
                }
            }
            base.OnSave(this, e);
        }

        public override void OnActive()
        {
            if (tabControl != null)
            {
                MainForm.propertyGridControl.LoadObject(tabControl, this);
            }
        }
    }
}
