/*
 * Removes a split panel from a WinForms design surface and edits the XML layout description to
 * match. Execute takes the target panel, its IntegrateControl (when it is a child of the same
 * parent) and a trailing Splitter out of the parent, recording each child index. Undo puts them
 * back, and Redo repeats Execute. Both Execute and Undo redistribute docking across the remaining
 * children. Perform works separately: it changes only the XML and does not touch the controls.
 */
using System;
using System.Collections.Generic;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls ;
using System.Windows.Forms;
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;
using System.Xml;

namespace DesignView.Commands
{
    public class DeleteSplitterCommand:IBaseCommand 
    {
        public CustomPanel TargetControl;
        private Control parentControl;
        private Control splittrControl;
        private int targetControlIndex;
        private int integrateControlIndex;
        private int splittrControlIndex;
        /// <summary>
        /// Set only when IntegrateControl was actually a child of the parent during Execute, so
        /// Undo re-adds just what was removed.
        /// </summary>
        private bool integrateControlRemoved;

        public void Execute()
        {
            // With no parent, nothing is removed and no state is recorded.
            if (this.TargetControl.Parent != null)
            {
                this.parentControl = this.TargetControl.Parent;
                this.parentControl.SuspendLayout ();

                this.targetControlIndex = this.parentControl.Controls.IndexOf(this.TargetControl);
                this.parentControl.Controls.Remove(this.TargetControl);

                this.integrateControlRemoved = this.TargetControl.IntegrateControl != null && this.parentControl.Controls.Contains (this.TargetControl.IntegrateControl);
                if (this.integrateControlRemoved)
                {
                    this.integrateControlIndex = this.parentControl.Controls.IndexOf(this.TargetControl.IntegrateControl);
                    this.parentControl.Controls.Remove(this.TargetControl.IntegrateControl);
                }

                if (this.parentControl.Controls.Count > 0)
                {
                    // After the removals, only the child at the highest index is examined; it is
                    // removed only if it is a Splitter, and otherwise the field is cleared so Undo
                    // will not re-add it.
                    this.splittrControl = this.parentControl.Controls[this.parentControl.Controls.Count - 1];
                    if (this.splittrControl is Splitter)
                    {
                        this.splittrControlIndex = this.parentControl.Controls.GetChildIndex(this.splittrControl);
                        this.parentControl.Controls.Remove(this.splittrControl);
                    }
                    else
                    {
                        this.splittrControl = null;
                    }
                }

                // The cast requires the parent to be a CustomPanel, since SubDockStyle is read
                // from it.
                this.resetDock((CustomPanel)this.parentControl);
                this.parentControl.ResumeLayout(false);
                this.parentControl.PerformLayout();
            }
        }

        public void Undo()
        {
            this.parentControl.SuspendLayout ();

            // Controls are restored in the reverse of their removal order. Each saved index was
            // taken after the earlier removals, so this replays each intermediate collection and
            // returns every control to its original position.
            if (this.splittrControl != null)
            {
                this.parentControl.Controls.Add(this.splittrControl);
                this.parentControl.Controls.SetChildIndex(this.splittrControl, this.splittrControlIndex);
            }

            // A disposed integrate control is not re-added.
            if (this.integrateControlRemoved && this.TargetControl.IntegrateControl != null && this.TargetControl.IntegrateControl.IsDisposed != true)
            {
                this.parentControl.Controls.Add(this.TargetControl.IntegrateControl);
                this.parentControl.Controls.SetChildIndex(this.TargetControl.IntegrateControl, this.integrateControlIndex);
            }

            this.parentControl.Controls.Add(this.TargetControl);
            this.parentControl.Controls.SetChildIndex(this.TargetControl, this.targetControlIndex) ;
   
            
            this.resetDock((CustomPanel)this.parentControl);
            this.parentControl.ResumeLayout(false);
            this.parentControl.PerformLayout();

        }

        public void Redo()
        {
            // Execute records the indices again from the current layout.
            this.Execute();
        }

        /// <summary>
        /// WinForms docks from the highest child index down, so index 0 fills the leftover space.
        /// With three children, indices 2 and 1 get SubDockStyle and index 0 gets Fill; with no
        /// children nothing changes.
        /// </summary>
        private void resetDock(CustomPanel parentControl)
        {
            for (int i = parentControl.Controls.Count - 1; i > -1; i--)
            {
                if (i == 0)
                {
                    parentControl.Controls[i].Dock = DockStyle.Fill;
                    break;
                }

                parentControl.Controls[i].Dock = parentControl.SubDockStyle;
            }
        }

        public void Perform()
        {
            XmlNode decNode = this.TargetControl.SplitterInfo.ObjectXmlNode;
            XmlNode panalNode = decNode.ParentNode;
            // Detaches the splitter's node from its parent panel node in the layout XML.
            panalNode.RemoveChild(decNode);
            if (this.TargetControl.SplitterInfo.Orientation == Orientation.Horizontal)
            {
                // The new count comes from the frame object, not the attribute; a RowCount of 3
                // writes "2" to rowCount.
                int c = this.TargetControl.SplitterInfo.ParentSplitterWndFrames.RowCount;
                c = c - 1;
                panalNode.Attributes["rowCount"].Value = c.ToString();
            }
            else
            {
                int c = this.TargetControl.SplitterInfo.ParentSplitterWndFrames.ColCount;
                c = c - 1;
                panalNode.Attributes["colCount"].Value = c.ToString();
            }
        }
    }
}
