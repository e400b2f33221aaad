using System;
using System.Xml;
using StrategyMonitor.SMGui.Common;

namespace SMLibrary.SMGui.Common
{
    /// <summary>
    /// A radio button's filter of a table (RADIOBUTTONPROPERTY: TABLEFILTER, TABLESCOPE), read as a
    /// check box's: checking the button adds the filter to the table, unchecking it removes it.
    /// </summary>
    [Serializable]
    public class RadioButtonProperty : CheckBoxProperty
    {
        public RadioButtonProperty()
        {
        }

        public RadioButtonProperty(XmlNode node, string objectGuid) : base(node, objectGuid)
        {
        }
    }
}
