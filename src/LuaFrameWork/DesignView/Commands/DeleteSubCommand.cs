/*
 * Removes a sub-panel from a split CustomPanel layout as an undoable command and restores it on
 * undo. Execute records the target's parent. deleteSubPanel then hides the target, drops it from
 * the parent's SubPanels by Name, hides a trailing splitter and recomputes size percentages.
 * setSubDockStyle re-docks the remaining controls. Undo and Redo reuse the parent recorded by
 * Execute, so Execute must run first.
 */
using System;
using System.Collections.Generic;
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using ZentaTix.Admin.Windows.Module.UserDesign.Factories;
using System.Windows.Forms;


namespace DesignView.Commands
{
    public class DeleteSubCommand : BaseCompositeCommand
    {
        private CustomPanel targetObject;
        /// <summary>
        /// Set only in Execute and read by Undo and Redo; the target stays a child of it because it
        /// is only hidden, not detached.
        /// </summary>
        private CustomPanel parentPanel;

        public CustomPanel TargetObject
        {
            get { return targetObject; }
            set { targetObject = value; }
        }

        public override void Execute()
        {
            base.Execute();
            // For recover SplitterInfo.ColWidth and RowHeight
            parentPanel = targetObject.Parent as CustomPanel;
            // parentPanel must be set before this call, since deleteSubPanel walks its Controls.
            deleteSubPanel();
            
            // For splitter change
            setSubDockStyle();
        }

        public override void Undo()
        {
            base.Undo();
            targetObject.Visible = true;
            (targetObject.Parent as CustomPanel).SubPanels.Add(targetObject.Name, targetObject);

            // Scans back from the last control to the last visible one. A visible splitter there
            // is hidden, and a hidden splitter just before it is shown again.
            for (int i = parentPanel.Controls.Count - 1; i >= 0; i--)
            {
                if (parentPanel.Controls[i].Visible)
                {
                    if (parentPanel.Controls[i] is CustomSplitter)
                    {
                        parentPanel.Controls[i].Visible = false;
                    }

                    if (i > 1 && parentPanel.Controls[i - 1] is CustomSplitter && parentPanel.Controls[i - 1].Visible == false)
                    {
                        parentPanel.Controls[i - 1].Visible = true;
                    }
                    break;
                }
            }
            // Percentages are integer division of each sub-panel's size by the parent's size, e.g.
            // width 250 in 1000 gives "25%".
            updatePanelXML(parentPanel);
            setSubDockStyle();
        }

        public override void Redo()
        {
            base.Redo();
            // Uses the parentPanel captured by Execute instead of reading the target's parent
            // again.
            deleteSubPanel();
            setSubDockStyle();
        }
        
        /// <summary>
        /// Senders that are not a CustomPanel change nothing. A parent with width or height 0 makes
        /// the integer division throw DivideByZeroException.
        /// </summary>
        private void updatePanelXML(Control sender)
        {
            if (sender is CustomPanel)
            {
                foreach (CustomPanel panel in (sender as CustomPanel).SubPanels.Values)
                {
                    panel.SplitterInfo.ColWidth = string.Format("{0}%", (panel.Width * 100 / (sender as CustomPanel).Width));
                    panel.SplitterInfo.RowHeight = string.Format("{0}%", (panel.Height * 100 / (sender as CustomPanel).Height));
                }
            }
        }

        private void deleteSubPanel()
        {
            if (targetObject.IntegrateControl != null)
            {
                targetObject.IntegrateControl.Visible = false;
            }
            targetObject.Visible = false;

            (targetObject.Parent as CustomPanel).SubPanels.Remove(targetObject.Name);

            // Walks back to the last visible control; a splitter there is hidden, anything else is
            // left as is, and the scan stops either way.
            for (int i = parentPanel.Controls.Count - 1; i >= 0; i--)
            {
                if (parentPanel.Controls[i].Visible)
                {
                    if (parentPanel.Controls[i] is CustomSplitter)
                    {
                        parentPanel.Controls[i].Visible = false;
                        break;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            updatePanelXML(parentPanel);
        }

        private void setSubDockStyle()
        {
            // Hides each splitter before the first visible non-splitter control. That control is
            // set to Fill if it is not already, gets the parent's SubDockStyle and ends the loop.
            // The cast needs a CustomPanel there, or the assignment throws NullReferenceException.
            for (int i = 0; i < parentPanel.Controls.Count; i++)
            {
                if (parentPanel.Controls[i] is CustomSplitter)
                {
                    parentPanel.Controls[i].Visible = false;
                    continue;
                }

                if (parentPanel.Controls[i].Visible)
                {
                    if (parentPanel.Controls[i].Dock != System.Windows.Forms.DockStyle.Fill)
                    {
                        parentPanel.Controls[i].Dock = System.Windows.Forms.DockStyle.Fill;
                        (parentPanel.Controls[i] as CustomPanel).SubDockStyle = parentPanel.SubDockStyle;
                    }

                    if (i + 2 < parentPanel.Controls.Count)
                    {
                        // A filling control two indices on is docked Top for a Horizontal parent
                        // orientation and Left otherwise, so it stops competing with the first
                        // visible control for Fill.
                        if (parentPanel.Controls[i + 2].Dock == System.Windows.Forms.DockStyle.Fill)
                        {
                            if (parentPanel.SplitterInfo.Orientation == System.Windows.Forms.Orientation.Horizontal)
                            {
                                parentPanel.Controls[i + 2].Dock = System.Windows.Forms.DockStyle.Top;
                            }
                            else
                            {
                                parentPanel.Controls[i + 2].Dock = System.Windows.Forms.DockStyle.Left;
                            }
                        }
                    }
                    break;
                }
            }
        }
    }
}
