/*
 * Gives a string property a dropdown of style names in the property grid: an empty entry first, so
 * no style can be picked, then every key of the XmlHandler instance's StyleList. Because the
 * values are not exclusive, a typed name outside the list is still accepted.
 */
using System.Collections.Generic;
using UserDesign.SMGui.Common;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility
{
    public class StyleClassConverter : System.ComponentModel.StringConverter 
    {
        public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context) 
        {
            return true;
        }
        public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context) 
        {
            return false;
        }
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context) 
        {
            List<string> list = new List<string>();
            list.Add("");
            list.AddRange(XmlHandler.GetInstance4XML().StyleList.Keys);
            System.ComponentModel.TypeConverter.StandardValuesCollection items = new System.ComponentModel.TypeConverter.StandardValuesCollection(list);

            return items;
        }
    }
}
