/*
 * An undoable command that adds NewItem to Ilist and, unless the item is a LayGroup, appends its
 * XML node under ParentNode; Undo removes both and Redo re-runs Execute. NewItem and Ilist must be
 * set before Execute, while a null ParentNode just skips the XML step.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using UserDesign.SMGui.Common;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Commands
{
    public class AddNewItemCommand : IBaseCommand
    {
        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private IXmlObject newItem;
        public IXmlObject NewItem
        {
            get
            {
                return this.newItem;
            }

            set
            {
                this.newItem = value;
            }
        }


        private XmlNode parentNode;
        public XmlNode ParentNode
        {
            get
            {
                return this.parentNode;
            }

            set
            {
                this.parentNode = value;
            }
        }

        private TreeNode parentTreeNode;
        public TreeNode ParentTreeNode
        {
            get
            {
                return this.parentTreeNode;
            }

            set
            {
                this.parentTreeNode = value;
            }
        }

        private IList ilist;
        public IList Ilist
        {
            get
            {
                return this.ilist;
            }

            set
            {
                this.ilist = value;
            }
        }

        public void Execute()
        {
            // CustomTabPage items go to the front and all others to the end, e.g. [a, b] plus a
            // tab page gives [tab, a, b].
            if (this.newItem is CustomTabPage)
            {
                this.ilist.Insert(0, newItem);
            }
            else
            {
                this.ilist.Add(newItem);
            }
            
            // LayGroup items are only listed, never attached to the XML tree.
            if (!(this.newItem is LayGroup))
                if (this.parentNode != null)
                {
                    this.parentNode.AppendChild(this.newItem.ObjectXmlNode);
                }
        }

        public void Undo()
        {
            this.ilist.Remove(this.newItem);

            // This is the same test as in Execute, so only a node that Execute attached is
            // detached.
            if (!(this.newItem is LayGroup) && this.parentNode != null)
                try
                {
                    // RemoveChild throws if the node is no longer a child of parentNode; the error
                    // is logged and shown in a dialog instead of propagating.
                    this.parentNode.RemoveChild(this.newItem.ObjectXmlNode); 
                }
                catch (Exception  k)
                {
                    log.Error(k);
                    MessageBox.Show("Undo操作失败，可能是已经存过盘导致！","错误",MessageBoxButtons.OK,MessageBoxIcon.Error);
                }
        }

        public void Redo()
        {
            // Redo adds the item again, so it assumes a prior Undo.
            this.Execute();
        }
    }
}
