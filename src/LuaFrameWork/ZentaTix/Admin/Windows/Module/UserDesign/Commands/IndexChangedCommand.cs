/*
 * Undoable command that moves one list item from OldIndex to NewIndex. For items backed by XML, it
 * also moves the item's XML node among its siblings to match. Execute and Redo apply the move, and
 * Undo runs the same routine with the two indexes swapped. Callers must fill Collection, OldIndex
 * and NewIndex before calling Execute.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using ZentaTix.Admin.Windows.Module.UserDesign;

using UserDesign.SMGui;
using UserDesign.SMGui.Common;
using WeifenLuo.WinFormsUI.Docking;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Commands {
    public class IndexChangedCommand : IBaseCommand {
        public int OldIndex;
        public int NewIndex;
        /// <summary>
        /// Items must be CustomTabPage or implement IXmlObject, because the XML step casts to
        /// IXmlObject.
        /// </summary>
        public System.Collections.IList Collection;
        /// <remarks>
        /// 执行该命令的方法
        /// </remarks>

        public void Execute() {
            this.changeIndex(this.OldIndex, this.NewIndex);
        }
        /// <remarks>
        /// 撤消该命令的方法
        /// </remarks>
        public void Undo() {
            this.changeIndex(this.NewIndex, this.OldIndex);
        }
        /// <remarks>
        /// 重作该命令的方法
        /// </remarks>
        public void Redo() {
            this.Execute();
        }

        /// <summary>
        /// 交换两个序号的对象中的序号属性并获取列表对象
        /// </summary>
        private void changeIndex(int oldIndex, int newIndex) {
            // The item is captured by value before anything moves, since its index changes once it
            // is removed.
            object temp = Collection[oldIndex];
            // For tab pages, the Index properties of the items at oldIndex and newIndex are
            // swapped. This requires newIndex to hold a CustomTabPage too, and tab pages skip the
            // XML step below.
            if (temp is global::UserDesign.SMGui.Common.CustomTabPage) {
                //交换序号
                int newTempIndex = (Collection[newIndex] as global::UserDesign.SMGui.Common.CustomTabPage).Index;
                int oldTempIndex = (Collection[oldIndex] as global::UserDesign.SMGui.Common.CustomTabPage).Index;
                (Collection[newIndex] as global::UserDesign.SMGui.Common.CustomTabPage).Index = oldTempIndex;
                (Collection[oldIndex] as global::UserDesign.SMGui.Common.CustomTabPage).Index = newTempIndex;
            }
            // Removal shortens the list by one. Example: moving from 1 to 3 in A,B,C,D removes B
            // to give A,C,D, whose count is 3. Since 3 is at least the count, B is appended,
            // giving A,C,D,B.
            Collection.Remove(temp);
            if (newIndex >= 0 && newIndex < Collection.Count) {
                Collection.Insert(newIndex, temp);
            } else if (newIndex >= Collection.Count) {
                Collection.Add(temp);
            } else {
                // A negative newIndex returns here, leaving the item removed with no XML change.
                return;
            }
            if (temp is global::UserDesign.SMGui.Common.CustomTabPage)
                return;
            XmlNode oldNode = (temp as global::UserDesign.SMGui.Common.IXmlObject).ObjectXmlNode;
            XmlNode parentNode = oldNode.ParentNode;
            // Moving forward, the node goes after the item now just before the new position.
            // Example: moving 0 to 2 in A,B,C,D gives B,C,A,D, so A's node goes after C's. Moving
            // back, it goes before the item just after it. Example: moving 3 to 1 gives A,D,B,C,
            // so D's node goes before B's; if the item ends up last, the neighbour is null.
            XmlNode newNode = oldIndex < newIndex
                ? (Collection[newIndex - 1] as global::UserDesign.SMGui.Common.IXmlObject).ObjectXmlNode
                : (newIndex + 1 < Collection.Count ? (Collection[newIndex + 1] as global::UserDesign.SMGui.Common.IXmlObject).ObjectXmlNode : null);
            // If the node has no parent, nothing is removed, and the parent checks below skip
            // reinsertion.
            if (parentNode != null) parentNode.RemoveChild(oldNode);
            if (newIndex < 0) return;
            // A null neighbour makes InsertBefore put the node last.
            if (oldIndex < newIndex && parentNode != null) {
                parentNode.InsertAfter(oldNode, newNode);
            } else if (parentNode != null) {
                parentNode.InsertBefore(oldNode, newNode);
            }
        }
    }
}
