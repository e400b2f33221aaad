/*
 * A PropertyGrid that passes on collection-change notifications from the collection editor of
 * whichever property is selected. Each time the selected grid item changes, the grid unhooks its
 * handler from the editor it tracked before. If the new property's UITypeEditor is a
 * ListCollectionEditor, the grid stores that editor and subscribes to it. OnCollectionChanged then
 * re-raises the editor's event to the grid's own subscribers, with the grid as sender. The grid
 * also sorts properties alphabetically.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;
using System.ComponentModel;
using System.Drawing.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.Events;


namespace ZentaTix.Admin.Windows.Module.UserDesign.CutomControl
{
    /// <summary>
    /// CustomPropertyGrid
    /// </summary>
    public class CustomPropertyGrid : PropertyGrid
    {
        /// <summary>
        /// Holds the last ListCollectionEditor found. A later selection without such an editor does
        /// not change this field, so the handler is removed from this editor again on the next
        /// selection change.
        /// </summary>
        private BaseCollectionEditor editor;
        /// <summary>
        /// Built once in the constructor, so the same delegate instance is passed to both += and
        /// -=. Re-selecting the same editor therefore unsubscribes and resubscribes it rather than
        /// adding a second handler.
        /// </summary>
        private  CollectionChangedEventHandler collectionChangedEventHandler;
        private System.ComponentModel.IContainer components;
        public CustomPropertyGrid()
        {
            InitializeComponent();
            this.collectionChangedEventHandler = new CollectionChangedEventHandler(this.OnCollectionChanged);
            this.SelectedGridItemChanged += new SelectedGridItemChangedEventHandler(this.CustomPropertyGrid_SelectedGridItemChanged);
            this.PropertyValueChanged += new PropertyValueChangedEventHandler(CustomPropertyGrid_PropertyValueChanged);
        }

        void CustomPropertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        { 
        }

        /// <summary>
        /// Raised with the grid as sender and the same event args the editor supplied.
        /// </summary>
        public event CollectionChangedEventHandler CollectionChanged;

        private void CustomPropertyGrid_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            // Unsubscribing before looking at the new selection means at most one tracked editor
            // feeds this grid at a time.
            if (editor != null)
            {
                editor.CollectionChanged -= this.collectionChangedEventHandler;
            }
            if ((e.NewSelection != null) && (e.NewSelection.PropertyDescriptor != null))
            {
                object newEditor = e.NewSelection.PropertyDescriptor.GetEditor(typeof(UITypeEditor));
                // Only ListCollectionEditor instances are tracked. Any other editor, or no editor,
                // leaves the previous field value in place.
                if ((newEditor != null) && (newEditor is ListCollectionEditor))
                {
                    this.editor = newEditor as ListCollectionEditor;
                    this.editor.CollectionChanged += this.collectionChangedEventHandler;
                }
            }
        }

        private void OnCollectionChanged(object sender, CollectionChangedEventArgs e)
        {
            // The delegate is null when nothing has subscribed, so the call is skipped in that
            // case.
            if (this.CollectionChanged != null)
            {
                this.CollectionChanged(this, e);
            }
        }

        private void CustomPropertyGrid_ParentChanged(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: alphabetical property order and a ParentChanged hook whose handler does
        /// nothing.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CustomPropertyGrid
            // 
            this.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.ParentChanged += new System.EventHandler(this.CustomPropertyGrid_ParentChanged);
            this.ResumeLayout(false);
        }
    }

}
