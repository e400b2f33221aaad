using System;
using System.Drawing;
using System.Reflection;
using global::UserDesign.SMGui.Common;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Commands
{
    /// <summary>
    /// One property edit in the property grid of a layout object: the value goes into the object and
    /// into its XML element (the child element named after the property), and Undo puts the old value
    /// back in both.
    /// </summary>
    public class PropertyChangedCommand : IBaseCommand
    {
        public object TargetObject { get; set; }
        public string PropertyName { get; set; }
        public object OldValue { get; set; }
        public object NewValue { get; set; }

        /// <summary>The grid has already set the new value on the object; only the XML follows.</summary>
        public void Execute()
        {
            WriteXml(NewValue);
            Notify();
        }

        public void Undo()
        {
            SetValue(OldValue);
        }

        public void Redo()
        {
            SetValue(NewValue);
        }

        private void SetValue(object value)
        {
            PropertyInfo p = TargetObject.GetType().GetProperty(PropertyName);
            if (p != null && p.CanWrite)
            {
                p.SetValue(TargetObject, value, null);
            }
            WriteXml(value);
            Notify();
        }

        /// <summary>Objects that tell their views about edits (NotifyPropertyChanged) are told which property changed.</summary>
        private void Notify()
        {
            MethodInfo notify = TargetObject.GetType().GetMethod("NotifyPropertyChanged", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { typeof(string) }, null);
            if (notify != null)
            {
                notify.Invoke(TargetObject, new object[] { PropertyName });
            }
        }

        private void WriteXml(object value)
        {
            IXmlObject xmlObject = TargetObject as IXmlObject;
            if (xmlObject == null || xmlObject.ObjectXmlNode == null || value is IXmlObject || value is System.Collections.ICollection)
            {
                return;
            }
            XmlHandler.GetInstance4XML().SetXmlNodeValue(xmlObject.ObjectXmlNode, ElementName(PropertyName), ToXmlText(value));
            if (xmlObject.ObjectTreeNode != null)
            {
                ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.TraverseAndSetKeyName(xmlObject.ObjectTreeNode);
            }
        }

        /// <summary>Class_class is written as the "class" element; other properties under their own name.</summary>
        private static string ElementName(string propertyName)
        {
            return propertyName.EndsWith("_class") ? "class" : propertyName;
        }

        /// <summary>Colours and flags as the layout files write them (ColorHandler, 1/0).</summary>
        private static string ToXmlText(object value)
        {
            if (value == null) return string.Empty;
            if (value is Color) return ColorHandler.WriteColor((Color)value);
            if (value is bool) return (bool)value ? "1" : "0";
            return value.ToString();
        }
    }
}
