/*
 * Supplies the drop-down list of action type names for a string property in the property grid. It
 * chooses tree or table actions from the text of the edited object's tree node, and values outside
 * the list can still be typed.
 */
using System;
using UserDesign.SMGui.Common;
using System.ComponentModel;
using System.Collections.Generic;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility
{
    public class ActionTypeContentConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            //Always returning false allows users to enter a value other
            //than one of the standardvalues.
            return false;
        }
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<string> colorModelList = new List<string>();
            if (context.Instance is IXmlObject)
            {
                if ((context.Instance as IXmlObject).ObjectTreeNode != null)
                {
                    // Matching ignores case: node text "OrderTreeView" lowers to contain "tree"
                    // and offers the two tree actions, while "Table1" offers the three table
                    // actions.
                    if ((context.Instance as IXmlObject).ObjectTreeNode.Text.ToLower().IndexOf("Tree".ToLower()) >= 0)
                    {
                        colorModelList.Add("TreeDoubleClick");
                        colorModelList.Add("TreeSingleClick");
                    }
                    else
                    {
                        colorModelList.Add("TableDoubleClick");
                        colorModelList.Add("TableSingleClick");
                        colorModelList.Add("TableCheckBoxClick");
                    }
                }
                else
                {
                    // With no tree node, all five actions are offered.
                    colorModelList.Add("TreeDoubleClick");
                    colorModelList.Add("TreeSingleClick");
                    colorModelList.Add("TableDoubleClick");
                    colorModelList.Add("TableSingleClick");
                    colorModelList.Add("TableCheckBoxClick");
                }
            }
            // An instance that is not an IXmlObject gets an empty list.
            StandardValuesCollection svc = new StandardValuesCollection(colorModelList);
            return svc;
        }
    }
}
