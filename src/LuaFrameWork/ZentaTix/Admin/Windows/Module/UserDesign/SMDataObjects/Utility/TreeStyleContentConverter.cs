/*
 * A property-grid converter for a string property that offers the names of the TreeControlStyles
 * enum as a drop-down list. Because the values are not exclusive, the user can still type any
 * other text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Crownwood.DotNetMagic.Controls;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility
{
    public class TreeStyleContentConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<String> list = new List<String>();

            Type fields = typeof(TreeControlStyles);
            // The names are read again on every call, in the order Enum.GetNames gives, which is
            // sorted by underlying value.
            foreach (string val in Enum.GetNames(fields))
            {
                list.Add(val);
            }

            TypeConverter.StandardValuesCollection svc = new TypeConverter.StandardValuesCollection(list);
            return svc;
        }
    }
}
