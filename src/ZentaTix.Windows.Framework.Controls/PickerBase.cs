/*
 * Shows one picked value as the single row of a PropertyGrid, with no toolbar and no help. The
 * grid is given a ValueHolder whose only property, a ValueDescriptor, reads and writes this
 * picker's Value field. Each time the grid asks that descriptor for a converter or editor, it gets
 * the picker's current Converter and Editor, falling back to the defaults for the value's type.
 * The converter is wrapped in a TextConverter, which refuses typed text while TextEditable is
 * false, so the value can then change only through the editor. Edits from the grid come back
 * through the Value setter, which refreshes the grid.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;

namespace ZentaTix.Windows.Framework.Controls
{
    /// <summary>
    /// Base of the pickers: a one-row PropertyGrid that shows Value through Converter and drops
    /// down Editor to choose a new one.
    /// </summary>
    public class PickerBase : UserControl
    {
        /// <summary>
        /// Fixed at construction, this becomes the row's PropertyType. The default converter and
        /// editor are therefore looked up for this type.
        /// </summary>
        private readonly Type valueType;
        private readonly PropertyGrid grid;
        private object value;
        /// <summary>
        /// Starts true, so typed text is accepted until a caller turns it off.
        /// </summary>
        private bool textEditable = true;
        private UITypeEditor editor;
        private TypeConverter converter;

        /// <param name="valueType">Type of the picked value.</param>
        public PickerBase(Type valueType)
        {
            this.valueType = valueType;

            grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.ToolbarVisible = false;
            grid.HelpVisible = false;
            grid.PropertySort = PropertySort.NoSort;
            this.Controls.Add(grid);
            this.Height = 40;

            // The holder keeps a reference back to this picker. Only the picker stores the value;
            // the holder does not.
            grid.SelectedObject = new ValueHolder(this);
        }

        /// <summary>
        /// The picked value.
        /// </summary>
        public object Value
        {
            get { return value; }
            set
            {
                // The grid's own edits also arrive here through ValueDescriptor.SetValue. The
                // refresh then runs for both code and user changes, so the shown text follows the
                // stored value.
                this.value = value;
                grid.Refresh();
            }
        }

        /// <summary>
        /// Whether the value can also be typed as text (where Converter reads text).
        /// </summary>
        public bool TextEditable
        {
            get { return textEditable; }
            set { textEditable = value; }
        }

        /// <summary>
        /// Editor that the drop-down of the row opens.
        /// </summary>
        public UITypeEditor Editor
        {
            get { return editor; }
            set { editor = value; }
        }

        /// <summary>
        /// Converter that shows the value as text.
        /// </summary>
        public TypeConverter Converter
        {
            get { return converter; }
            set { converter = value; }
        }

        /// <summary>
        /// Object shown in the grid: its single property is the picker's Value.
        /// </summary>
        private class ValueHolder : CustomTypeDescriptor
        {
            /// <summary>
            /// Built once with a single descriptor. Both GetProperties overloads return it and
            /// ignore any attribute filter, so the grid never shows any row other than Value.
            /// </summary>
            private readonly PropertyDescriptorCollection properties;

            public ValueHolder(PickerBase picker)
            {
                properties = new PropertyDescriptorCollection(new PropertyDescriptor[] { new ValueDescriptor(picker) });
            }

            public override PropertyDescriptorCollection GetProperties()
            {
                return properties;
            }

            public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                return properties;
            }

            /// <summary>
            /// The descriptor ignores its component argument, so returning the holder is enough for
            /// the grid's calls.
            /// </summary>
            public override object GetPropertyOwner(PropertyDescriptor pd)
            {
                return this;
            }
        }

        private class ValueDescriptor : PropertyDescriptor
        {
            private readonly PickerBase picker;

            public ValueDescriptor(PickerBase picker) : base("Value", null)
            {
                this.picker = picker;
            }

            public override Type ComponentType { get { return typeof(ValueHolder); } }
            public override Type PropertyType { get { return picker.valueType; } }
            public override bool IsReadOnly { get { return false; } }
            public override bool CanResetValue(object component) { return false; }
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) { return false; }
            /// <summary>
            /// The component argument is ignored: reads and writes go straight to the picker that
            /// created this descriptor.
            /// </summary>
            public override object GetValue(object component) { return picker.Value; }
            public override void SetValue(object component, object value) { picker.Value = value; }

            public override TypeConverter Converter
            {
                // Built anew on every request, so a Converter or TextEditable set after
                // construction is used the next time the grid asks. With no Converter set,
                // base.Converter supplies the default converter for the value type.
                get { return new TextConverter(picker, picker.Converter ?? base.Converter); }
            }

            public override object GetEditor(Type editorBaseType)
            {
                // The picker's Editor is only returned when the grid asks for a UITypeEditor.
                // Other requests, or a null Editor, fall back to the editor registered for the
                // value type.
                if (editorBaseType == typeof(UITypeEditor) && picker.Editor != null)
                    return picker.Editor;
                return base.GetEditor(editorBaseType);
            }
        }

        /// <summary>
        /// The picker's converter, reading typed text only while TextEditable is set.
        /// </summary>
        private class TextConverter : TypeConverter
        {
            private readonly PickerBase picker;
            private readonly TypeConverter inner;

            public TextConverter(PickerBase picker, TypeConverter inner)
            {
                this.picker = picker;
                this.inner = inner;
            }

            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                // For example, with TextEditable false and sourceType string this gives false, so
                // typed text is refused. Other source types skip the TextEditable check, and any
                // source type also needs the inner converter's consent.
                return (sourceType != typeof(string) || picker.TextEditable) && inner.CanConvertFrom(context, sourceType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                // TextEditable is not checked again here; the only gate on typed text is
                // CanConvertFrom.
                return inner.ConvertFrom(context, culture, value);
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                // The row's text is whatever the inner converter produces, so the picker's
                // Converter alone decides how the value is shown.
                return inner.ConvertTo(context, culture, value, destinationType);
            }
        }
    }
}
