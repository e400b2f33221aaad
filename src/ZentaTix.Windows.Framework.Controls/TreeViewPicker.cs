/*
 * Lets the user pick one ITreeNode from a tree shown in a drop-down. The control holds the root
 * nodes in Nodes. Each time the drop-down opens, its editor builds a TreeView from those nodes and
 * their Children and preselects the node that is the current Value. After the drop-down closes,
 * the editor returns the selected node as the new Value. A double-click on a node closes the
 * drop-down, and the converter turns the value into text with ToString, giving an empty string for
 * null.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms.Design;

namespace ZentaTix.Windows.Framework.Controls
{
    public class TreeViewPicker : PickerBase
    {
        /// <summary>
        /// Starts with no value and an empty root list, with text not editable and every node
        /// expanded when the drop-down opens.
        /// </summary>
        public TreeViewPicker() : base( typeof(ITreeNode) )
        {
            this.Value = null;

            this.nodesCollection = new List<ITreeNode>();
            this.TextEditable = false;

            this.Editor = new TreeViewEditor( this );
            this.Converter = new TreeViewConverter();

            this.CausesValidation = false;
            this.expendAll = true;
        }

        /// <summary>
        /// Hides the base Value behind a typed view. The getter's cast throws if the base holds a
        /// value that is not an ITreeNode.
        /// </summary>
        public new ITreeNode Value
        {
			get { return (ITreeNode)base.Value; }
        	set { base.Value = value; }
        }

        /// <summary>
        /// Holds root nodes only. Children come from each node's Children when the drop-down is
        /// built, so changes made here show at the next opening.
        /// </summary>
        public List<ITreeNode> Nodes { get { return nodesCollection; } }

        /// <summary>
        /// When true, every node is expanded each time the drop-down opens.
        /// </summary>
        public bool ExpendAll { 
            get { return expendAll; } 
            set{ expendAll = value; } 
        }

        private List<ITreeNode> nodesCollection;
        private bool expendAll;

        private class TreeViewEditor : UITypeEditor
        {
            public TreeViewEditor( TreeViewPicker picker )
            {
                treeViewPicker = picker;
                treeViewService = null;
                treeView = null;
            }
            
            public override bool IsDropDownResizable
            {
                get { return true; }
            }

            public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
            {
                return UITypeEditorEditStyle.DropDown;
            }

            public override bool GetPaintValueSupported( ITypeDescriptorContext context )
            {
                return false;
            }
            
            public override void PaintValue( PaintValueEventArgs e )
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// DropDownControl returns only after the drop-down closes, so EndUI reads the final
            /// selection. Closing by clicking elsewhere also commits whatever node is selected, and
            /// a null result keeps the original value.
            /// </summary>
            public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
            {
                //不进入设计状态
                if (provider == null)  return value;

                IWindowsFormsEditorService service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                //不进入设计状态
                if (service == null)   return value;

                // The TreeView is built once and reused for later openings, while StartUI rebuilds
                // its nodes each time.
                if (treeView == null)  InitializeUI();

                StartUI( service, value );
                service.DropDownControl( treeView );
                object result = EndUI();

                if (result != null) value = result;

                return value;
            }

            private void InitializeUI()
            {
                treeView = new TreeView();
                treeView.Size = new Size( 200, 200 );
                treeView.BackColor = SystemColors.Control;
                treeView.ForeColor = SystemColors.ControlText;
                treeView.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler( treeView_NodeMouseDoubleClick );
            }

            private void StartUI( IWindowsFormsEditorService service, object node )
            {
                AddNodes( treeViewPicker.Nodes, treeView.Nodes, node );
               
                if( treeViewPicker.ExpendAll ) treeView.ExpandAll();

                // The service is stored so the double-click handler can close the drop-down; EndUI
                // clears it again.
                treeViewService = service;
            }

            /// <summary>
            /// Recurses depth first, filling each tree node from its node's Children. The selection
            /// test compares interface references, so only the very object held in Value is
            /// preselected.
            /// </summary>
            private void AddNodes(List<ITreeNode> list, TreeNodeCollection collection, object selection )
            {
                collection.Clear();
                TreeNode newNode = null;

                foreach( ITreeNode node in list ){
                    newNode = new TreeNode();
                    newNode.Text = node.ToString();
                    newNode.Tag = node;
                    collection.Add( newNode );

                    AddNodes( node.Children, newNode.Nodes, selection );

                    if( node == selection ) treeView.SelectedNode = newNode;
                }
            }

            /// <summary>
            /// Returns the selected node's Tag when it is an ITreeNode, and null otherwise, which
            /// EditValue treats as keeping the old value.
            /// </summary>
            private object EndUI()
            {
                treeViewService = null;
                //如果选择为空
                if (treeView.SelectedNode == null) return null;

                else if (treeView.SelectedNode.Tag is ITreeNode) return treeView.SelectedNode.Tag;

                else return null;
            }

            private void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e )
            {
                // Closing the drop-down makes DropDownControl return in EditValue, which then
                // takes the double-clicked node as the result.
                if (treeViewService != null) treeViewService.CloseDropDown();
            }

            private TreeViewPicker treeViewPicker;
            private IWindowsFormsEditorService treeViewService;
            private TreeView treeView;
        }

        private class TreeViewConverter : TypeConverter
        {
            /// <summary>
            /// Only conversion to string is handled here; any other target type goes to the base
            /// converter.
            /// </summary>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type type)
            {
                if (type == typeof(string))
                {
                    if (value == null) return "";
                    return value.ToString();
                }

                return base.ConvertTo(context, culture, value, type);
            }
        }
    }
}
