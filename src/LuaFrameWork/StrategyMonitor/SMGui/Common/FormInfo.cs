/*
 * Groups a WorkSpacePart, a TreeNode of splitter information and a dictionary of Sub objects keyed
 * by string, with plain get and set access.
 */
using System.Collections.Generic;
using System.Windows.Forms;
namespace StrategyMonitor.SMGui.Common
{
    public class FormInfo
    {
        private WorkSpacePart workSpacePart;
        private TreeNode splitterInfoTree;
        /// <summary>
        /// Null until assigned. Nothing here creates the dictionary, so Subs must be set before
        /// entries are added.
        /// </summary>
        private Dictionary<string, Sub> subs;
        public WorkSpacePart WorkSpacePart
        {
            get
            {
                return workSpacePart;
            }
            set
            {
                workSpacePart = value;
            }
        }

        public TreeNode SplitterInfoTree
        {
            get
            {
                return splitterInfoTree;
            }
            set
            {
                splitterInfoTree = value;
            }
        }

        public Dictionary<string, Sub> Subs
        {
            get
            {
                return subs;
            }
            set
            {
                subs = value;
            }
        }
    }
}
