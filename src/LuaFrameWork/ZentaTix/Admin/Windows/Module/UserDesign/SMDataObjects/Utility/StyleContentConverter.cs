/*
 * Offers the style names from Tools.GetStyleCSS as drop-down choices in a property grid while
 * still letting the user type any other string.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility
{
    public class StyleContentConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // False keeps the list as suggestions only, so free text is still accepted.
            return false;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<string> stringArray = new List<string>();
            // An empty first choice lets the user clear the style. The style keys are read again
            // each time the list is requested.
            stringArray.Add("");
            stringArray.AddRange(ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.GetStyleCSS().Keys);
            StandardValuesCollection sv = new StandardValuesCollection(stringArray);
            return sv;
        }
    }
}
