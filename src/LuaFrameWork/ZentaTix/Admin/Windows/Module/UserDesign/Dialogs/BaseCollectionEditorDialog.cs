/*
 * Lists the items of an IList, or the values of an IDictionary, and edits the selected one in a
 * PropertyGrid. Add, remove and move each build a command, run it at once through Run and append
 * it to CompositeCommand. RefreshItems then rebuilds the list and reselects an index. Closing with
 * anything but OK undoes every collected command, so only an OK result keeps the changes. The
 * caller sets IList or IDictionary, ParentNode, ParentTreeNode and, optionally, ItemType before
 * showing the dialog, because the Load handler reads them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using global::UserDesign.SMGui.Common;
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Dialogs
{
    /// <summary>
    /// Edits a collection property of a layout object: the items on the left, the selected item's
    /// properties on the right; add, remove, up and down. Each change is a command collected in
    /// CompositeCommand (one undo step for the caller); Cancel undoes them all.
    /// </summary>
    public class BaseCollectionEditorDialog : Form
    {
        protected static int m_OpenCount;

        protected ListBox lbItems = new ListBox();
        protected PropertyGrid propertyGrid = new PropertyGrid();
        protected Button btnAdd = new Button();
        protected Button btnRemove = new Button();
        protected Button btnUp = new Button();
        protected Button btnDown = new Button();
        protected Button btnOK = new Button();
        protected Button btnCancel = new Button();

        public BaseCollectionEditorDialog()
        {
            lbItems.Location = new Point(8, 8);
            lbItems.Size = new Size(156, 388);
            // Selecting an entry puts that item in the grid for editing.
            lbItems.SelectedIndexChanged += delegate { propertyGrid.SelectedObject = lbItems.SelectedItem; };
            propertyGrid.Location = new Point(220, 8);
            propertyGrid.Size = new Size(544, 422);
            // After a property edit the list is rebuilt with the same selection, so the entry's
            // shown text follows the edit.
            propertyGrid.PropertyValueChanged += delegate { RefreshItems(lbItems.SelectedIndex); };
            AddButton(btnAdd, "添加", new Point(8, 404), delegate { AddItem(); });
            AddButton(btnRemove, "删除", new Point(88, 404), delegate { RemoveItem(); });
            AddButton(btnUp, "上移", new Point(170, 8), delegate { MoveItem(-1); });
            AddButton(btnDown, "下移", new Point(170, 40), delegate { MoveItem(1); });
            AddButton(btnOK, "确定", new Point(608, 450), delegate { DialogResult = DialogResult.OK; });
            AddButton(btnCancel, "取消", new Point(688, 450), delegate { DialogResult = DialogResult.Cancel; });
            btnUp.Width = btnDown.Width = 44;
            Controls.Add(lbItems);
            Controls.Add(propertyGrid);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Text = "集合编辑器";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            // The list is filled on Load, not in the constructor, because IList and IDictionary
            // can only be set after construction.
            Load += delegate { RefreshItems(0); };
            // Any close other than OK, including the window's close box or Escape, undoes the
            // collected commands.
            FormClosed += delegate { if (DialogResult != DialogResult.OK) UndoAll(); };
        }

        private void AddButton(Button button, string text, Point location, EventHandler click)
        {
            button.Text = text;
            button.Location = location;
            button.Size = new Size(75, 25);
            button.Click += click;
            Controls.Add(button);
        }

        public IList IList { get; set; }

        public IDictionary IDictionary { get; set; }

        /// <summary>The element the items' elements are children of.</summary>
        public XmlNode ParentNode { get; set; }

        public TreeNode ParentTreeNode { get; set; }

        /// <summary>Type of a new item; by default the list's element type.</summary>
        public Type ItemType { get; set; }

        public CollectionCompositeCommand CompositeCommand { get; set; }

        private void RefreshItems(int selected)
        {
            lbItems.BeginUpdate();
            lbItems.Items.Clear();
            // IList is used before IDictionary; with neither set, the list stays empty.
            IEnumerable items = IList != null ? (IEnumerable)IList : IDictionary != null ? IDictionary.Values : null;
            if (items != null)
            {
                foreach (object item in items) lbItems.Items.Add(item);
            }
            lbItems.EndUpdate();
            if (lbItems.Items.Count > 0)
            {
                // The requested index is clamped to the list: asking for 5 with 3 items selects 2,
                // and -1 (an item IndexOf did not find) selects 0.
                lbItems.SelectedIndex = Math.Max(0, Math.Min(selected, lbItems.Items.Count - 1));
            }
            else
            {
                propertyGrid.SelectedObject = null;
            }
            // Add and remove need an IList; a dictionary's values can only be edited in the grid.
            btnAdd.Enabled = btnRemove.Enabled = IList != null;
        }

        private void Run(IBaseCommand command)
        {
            // The composite and its command list are created on first use. Each command executes
            // before it is recorded, so a command that throws in Execute is never kept.
            if (CompositeCommand == null) CompositeCommand = new CollectionCompositeCommand();
            if (CompositeCommand.CommandList == null) CompositeCommand.CommandList = new List<IBaseCommand>();
            command.Execute();
            CompositeCommand.CommandList.Add(command);
        }

        private void UndoAll()
        {
            // Undo runs only when something was recorded, and the list is then cleared, so a
            // second call does nothing.
            if (CompositeCommand != null && CompositeCommand.CommandList != null && CompositeCommand.CommandList.Count > 0)
            {
                CompositeCommand.Undo();
                CompositeCommand.CommandList.Clear();
            }
        }

        /// <summary>A new item of the element type, with its element under ParentNode.</summary>
        private void AddItem()
        {
            Type type = ItemType;
            // Without ItemType, the type comes from the first generic argument of the list, so
            // List<T> gives T; a non-generic list with no ItemType adds nothing.
            if (type == null && IList != null && IList.GetType().IsGenericType) type = IList.GetType().GetGenericArguments()[0];
            if (type == null) return;
            object item = Activator.CreateInstance(type);
            IXmlObject xmlObject = item as IXmlObject;
            if (xmlObject != null)
            {
                // SetDefaultValue(null) may throw for some types; the item is then added as it was
                // created.
                try
                {
                    xmlObject.SetDefaultValue(null);
                }
                catch (Exception)
                {
                    // an object without its own defaults starts empty
                }
                // An item that still has no element gets an empty one named after its type, so the
                // new item always carries an element.
                if (xmlObject.ObjectXmlNode == null)
                {
                    xmlObject.ObjectXmlNode = XmlHandler.GetInstance4XML().XmlDoc.CreateElement(type.Name);
                }
                AddNewItemCommand command = new AddNewItemCommand();
                command.NewItem = xmlObject;
                command.ParentNode = ParentNode;
                command.ParentTreeNode = ParentTreeNode;
                command.Ilist = IList;
                Run(command);
            }
            else
            {
                // Items that are not IXmlObject go through RemoveItemCommand with add set. It
                // inserts the item at the end (index = Count), and its Undo removes it again.
                Run(new RemoveItemCommand(IList, item, IList.Count, true));
            }
            // The new item is selected by its index in the list.
            RefreshItems(IList.IndexOf(item));
        }

        private void RemoveItem()
        {
            int index = lbItems.SelectedIndex;
            // Nothing is removed without a selection. The removed item's index is then reselected,
            // and RefreshItems clamps it to the new last item.
            if (IList == null || index < 0) return;
            Run(new RemoveItemCommand(IList, IList[index], index, false));
            RefreshItems(index);
        }

        private void MoveItem(int step)
        {
            int index = lbItems.SelectedIndex;
            // A move past either end is ignored: the first item cannot move up and the last cannot
            // move down.
            if (IList == null || index < 0 || index + step < 0 || index + step >= IList.Count) return;
            IndexChangedCommand command = new IndexChangedCommand();
            command.Collection = IList;
            command.OldIndex = index;
            command.NewIndex = index + step;
            Run(command);
            RefreshItems(index + step);
        }

        /// <summary>Takes an item (and its element) out of the list, or puts a plain item in; Undo reverses it.</summary>
        private class RemoveItemCommand : IBaseCommand
        {
            private readonly IList list;
            private readonly object item;
            private readonly int index;
            private readonly bool add;
            /// <summary>
            /// The element and its parent are captured by Remove so that Insert can put the element
            /// back. Until Remove runs they stay null, so an Insert that runs first adds only the
            /// list item.
            /// </summary>
            private XmlNode node;
            private XmlNode parent;

            public RemoveItemCommand(IList list, object item, int index, bool add)
            {
                this.list = list;
                this.item = item;
                this.index = index;
                this.add = add;
            }

            public void Execute()
            {
                if (add) Insert(); else Remove();
            }

            public void Undo()
            {
                if (add) Remove(); else Insert();
            }

            public void Redo()
            {
                // Redo repeats Execute, reusing the node and parent that an earlier Remove kept.
                Execute();
            }

            private void Remove()
            {
                // The parent is read before RemoveChild detaches the node; an item that is not an
                // IXmlObject has no element to move.
                list.Remove(item);
                IXmlObject xmlObject = item as IXmlObject;
                node = xmlObject == null ? null : xmlObject.ObjectXmlNode;
                parent = node == null ? null : node.ParentNode;
                if (parent != null) parent.RemoveChild(node);
            }

            private void Insert()
            {
                // The index is clamped to the current count, so an index past the end appends. The
                // element is appended at the end of its parent, not put back at its old position.
                list.Insert(Math.Min(index, list.Count), item);
                if (parent != null && node != null) parent.AppendChild(node);
            }
        }
    }
}
